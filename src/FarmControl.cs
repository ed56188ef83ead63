/*
 * Drives the farm screen by sending requests to the Android activity and reacting to the results
 * it returns through the `IFarmListener` callbacks. Each request passes a
 * `GameListenerHelper.ICallBackListener` wrapping this object. The replies reload the land list,
 * broadcast `updateLand`, `showLandWater`, `showGetGoods` or `showClockTime` to child objects, and
 * open panels on the `DialogControl` found by the name "dialog". `tempSeedId` ties a land click to
 * the follow-up buy, video and accelerator requests. `GameClickControl.gameClick` gates clicks and
 * is cleared during the cloud animation. `isBackGround` stops land reloads while the app is
 * paused. The `PlayerPrefs` key "isFirstPlant" drives the guide hand each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FarmControl : MonoBehaviour, GameListenerHelper.IFarmListener
{


    public GameObject cloudSpeedImgBtn;
    public GameObject cloudSpeedAnim;
    public GameObject[] landObjList;
    public GameObject landParent;
    public GameObject landItem;
    public GameObject guideHandImg;
    public GameObject guideHandBgImg;
    public GameObject guideDuihuaImg;
    public GameObject redPackListObj;

    private float[] landItemX = { 0, 110, 225, -115, -4, 108, -230, -117, 0 };
    private float[] landItemY = { -360, -290, -222, -295, -226, -160, -226, -156, -90 };

    private string[] landName = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };

    public Text yindaotext;

    public Text cloudTimeTv;
    /// <summary>
    /// True while the app is paused. `getLandList` does nothing while it is set.
    /// </summary>
    private bool isBackGround;
    private AndroidJavaObject mainActivity;
    /// <summary>
    /// Id of the land last clicked in `onClickUnlockLand`. The buy-seed, video-seed and accelerator
    /// requests send it, and the `showLandWater` broadcasts carry it.
    /// </summary>
    private int tempSeedId;
    public GameObject ruoyindao;

    /// <summary>
    /// Handle of the running cloud animation, so a new speed-up can stop the previous run before
    /// starting another.
    /// </summary>
    private Coroutine flyCloudControl;
    /// <summary>
    /// Taken from the first land's `cloudSecond` and shown every frame as "减N分钟".
    /// </summary>
    private int scendTime;

    private GameObject flyCloud;

     void Awake()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    void Start()
    {
        // Both calls are asynchronous. Their results come back later through `onGuideSuccess` and
        // `onInitFarmResult`.
        getGuide();
        getLandList();
    }

    private void getGuide()
    {
        try
        {
            if (mainActivity != null)
            {
                mainActivity.Call("getGuide", new GameListenerHelper.ICallBackListener(this));
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("getGuide ERROR" + e.Message);
        }
    }

    public void getLandList()
    {
        try
        {
            // Skips both the land request and the header refresh while paused.
            // `OnApplicationPause` calls this again on resume.
            if (!isBackGround)
            {
                // A null `mainActivity` throws here, and the catch only logs it.
                mainActivity.Call("getListLand", new GameListenerHelper.ICallBackListener(this));
                //头部信息刷新
                GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("getListLand ERROR" + e.Message);
        }
    }

    /// <summary>
    /// 点击云朵加速按钮
    /// </summary>
    public void onClickCloudSpeed()
    {
        // `gameClick` is false during the cloud animation, so taps in that window are ignored.
        if (GameClickControl.GetGameClick().gameClick)
        {
            try
            {
                //友盟埋点
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_cloud_speed_up_video_btn", "云朵加速视频点击");

                mainActivity.Call("getCloudSpeed", new GameListenerHelper.ICallBackListener(this));
            }
            catch (System.Exception e)
            {
                Debug.Log("getCloudSpeed ERROR" + e.Message);
            }
        }
    }

    /// <summary>
    /// 点击解锁土地 
    /// </summary>
    /// <param name="id"></param>
    public void onClickUnlockLand(int id, int type)
    {
        if (GameClickControl.GetGameClick().gameClick)
        {
            // Stored before branching, so later dialogs and broadcasts act on this land. Type 4
            // sends the accelerator request. Every other type goes to `getUnlockLand`, whose reply
            // arrives in `onUnLockLandSuccess`.
            tempSeedId = id;
            if (type == 4)//使用加速剂
            {
                onClickAcceleratedWater(id);
            }
            else
            {
                try
                {
                    mainActivity.Call("getUnlockLand", new GameListenerHelper.ICallBackListener(this), id, type);
                }
                catch (System.Exception e)
                {
                    Debug.Log("getUnlockLand ERROR" + e.Message);
                }
            }
        }
    }

    private void onClickAcceleratedWater(int id)
    {
        if (GameClickControl.GetGameClick().gameClick)
        {
            try
            {
                mainActivity.Call("getUseAccelerators", new GameListenerHelper.ICallBackListener(this), id);
            }
            catch (System.Exception e)
            {
                Debug.Log("getUseAccelerators ERROR" + e.Message);
            }
        }
    }

    public void onClickUseAcceleratedWater()
    {
        if (GameClickControl.GetGameClick().gameClick)
        {
            // Uses the land from the last `onClickUnlockLand`, since the accelerator dialog itself
            // carries no id.
            onClickAcceleratedWater(tempSeedId);
            GameObject.Find("dialog").GetComponent<DialogControl>().closeUseSpeedWater();
        }
    }
    public void onBuySeed()
    {
        if (GameClickControl.GetGameClick().gameClick)
        {
            // The panel closes before the request, so a coin shortage reported in
            // `onBuySeedResult` can open its own panel.
            GameObject.Find("dialog").GetComponent<DialogControl>().closeSeedNotEnough();
            try
            {
                mainActivity.Call("getBuySeed", new GameListenerHelper.ICallBackListener(this), tempSeedId);
            }
            catch (System.Exception e)
            {
                Debug.Log("getBuySeed ERROR" + e.Message);
            }
        }
    }


    public void onVideoSeedReceive()
    {
        if (GameClickControl.GetGameClick().gameClick)
        {
            GameObject.Find("dialog").GetComponent<DialogControl>().closeSeedNotEnough();
            // `closeSeedNotEnough` does not reset `SeedVideoNum`, so this still reads the shown
            // count. For seed ids 8 and 9 it is -1, which leads to the "used up" toast.
            if (GameObject.Find("dialog").GetComponent<DialogControl>().SeedVideoNum <= 0)
            {
                GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("免费次数已用完，明天再用吧~");
            }
            else
            {
                try
                {
                    //友盟埋点
                    GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_Insufficient_seeds_video_btn", "免费领取种子视频");
                    mainActivity.Call("getVideoSeedReceive", new GameListenerHelper.ICallBackListener(this), tempSeedId);
                }
                catch (System.Exception e)
                {
                    Debug.Log("getVideoSeedReceive ERROR" + e.Message);
                }
            }
        }
    }


    public void onVideoAcceleratorReceive()
    {
        if (GameClickControl.GetGameClick().gameClick)
        {
            GameObject.Find("dialog").GetComponent<DialogControl>().closeGetJiasu();
            // Reads the count stored by `showGetJiasu`. Zero or less shows the toast without
            // requesting a video.
            if (GameObject.Find("dialog").GetComponent<DialogControl>().getJiasujiNum <= 0)
            {
                GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("免费次数已用完，明天再用吧~");
            }
            else
            {
                try
                {
                    //友盟埋点
                    GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_free_get_accelerometer_video_btn", "免费领取加速剂视频");
                    mainActivity.Call("getVideoAcceleratorsReceive", new GameListenerHelper.ICallBackListener(this), tempSeedId);
                }
                catch (System.Exception e)
                {
                    Debug.Log("getVideoAcceleratorsReceive ERROR" + e.Message);
                }
            }

        }
    }

    private void Update()
    {
        // A missing key counts as 0, so the guide hand shows until `onGuideSuccess` or the first
        // harvest sets the flag. The `activeSelf` checks avoid calling `SetActive` every frame.
        if (PlayerPrefs.GetInt("isFirstPlant", 0) == 0)
        {
            if (!guideHandBgImg.activeSelf)
            {
                guideHandBgImg.SetActive(true);
            }
            if (!guideHandImg.activeSelf)
            {
                guideHandImg.SetActive(true);
            }

        }
        else
        {
            if (guideHandBgImg.activeSelf)
            {
                guideHandBgImg.SetActive(false);
            }
            if (guideHandImg.activeSelf)
            {
                guideHandImg.SetActive(false);
            }
        }

        cloudTimeTv.text = "减" + scendTime + "分钟";
    }
    public void onInitFarmResult(LandEntity[] landList)//初始化成功
    {
        Debug.Log("onInitFarmResult" + landList?.Length);
        if (landList != null)
        {
            if (landList.Length != 0)
            {
                // Both the cloud time and the guide text come only from the first land. Status 2,
                // for example, gives the accelerator hint. Any other status leaves the text
                // unchanged.
                scendTime = landList[0].cloudSecond;
                if (PlayerPrefs.GetInt("isFirstPlant") == 0)
                {
                    if(landList[0].status==1)
                    {
                        yindaotext.text = "种下一棵菜，\n可兑换现金";
                    }
                    if (landList[0].status == 2)
                    {
                        yindaotext.text = "使用加速剂，可缩短成熟时间";
                    }
                    if(landList[0].status == 3)
                    {
                        yindaotext.text = "收获一颗菜，可直接兑换现金";
                    }
                }
            }

            // A null list does nothing. An empty list sends no `updateLand` messages. Otherwise
            // each entry is broadcast once to this object and its children, and objects without
            // the handler are skipped.
            for (int i = 0; i < landList.Length; i++)
            {
                this.gameObject.BroadcastMessage("updateLand", landList[i], SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public void onSpeedUpSuccess(StatusEntity status)
    {
        // Stores the remaining uses that the server returned, closes the panel and passes the new
        // cloud time to the header.
        GameObject.Find("dialog").GetComponent<DialogControl>().CloudSpeedNum = status.num;
        GameObject.Find("dialog").GetComponent<DialogControl>().closeCloudSpeedDialog();
        GameObject.Find("TitleView").GetComponent<TitleControl>().onCloudSecondResult(status.cloudSecond);
       

        // Stops an earlier animation still running, so only one flying cloud and one timer are
        // active.
        if(flyCloudControl!=null)
        {
            StopCoroutine(flyCloudControl);
        }
        flyCloudControl = StartCoroutine(showCloudSpeedAnimation());
    }
    public void onUnLockLandSuccess(StatusEntity bean)//土地解锁成功
    {

        // The status checks are separate `if`s. A status other than 1, 2 or 3 changes nothing.
        if (bean.status == 2)//金币不足
        {
            Debug.Log("解锁 金币不足");
            GameObject.Find("dialog").GetComponent<DialogControl>().showCoinNotEnough();
        }

        if (bean.status == 3)//种子不足
        {
            Debug.Log("解锁 种子不足");
            // The reply's `needCoin` becomes the price shown on the seed panel.
            GameObject.Find("dialog").GetComponent<DialogControl>().showSeedNotEnough(bean.id, bean.needCoin, bean.videoNum);
        }

        if (bean.status == 1)//解锁成功
        {
            Debug.Log("解锁 正常");
            switch(bean.type)
            {
                case 1://土地解锁成功
                    GameObject.Find("dialog").GetComponent<DialogControl>().showJieSuoDiKuai(bean.id);

                    //友盟埋点
                    GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_unLock_farm_id_" + bean.id, "解锁地块id_" + bean.id);
                    getLandList();
                    break;

                case 2://种植成功 更新土地

                    getLandList();
                    break;

                case 3://种植成功 收获物品
                    // The first harvest marks the guide as done, notifies `UnityToAndroid` and
                    // shows `ruoyindao`. Later harvests only make sure the red-pack list is
                    // visible.
                    if (PlayerPrefs.GetInt("isFirstPlant", 0) == 0)
                    {
                        PlayerPrefs.SetInt("isFirstPlant", 1);
                        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().guideOverPlayPlyBox();
                        ruoyindao.SetActive(true);
                    }
                    else
                    {
                        if (!redPackListObj.activeSelf)
                        {
                            redPackListObj.SetActive(true);
                        }
                    }
                    if (guideHandImg.activeSelf || guideHandBgImg.activeSelf)
                    {
                        guideHandImg.SetActive(false);
                        guideHandBgImg.SetActive(false);
                    }
                    // Broadcast from the root, so any object in the whole hierarchy with
                    // `showGetGoods` gets the reply.
                    transform.root.BroadcastMessage("showGetGoods", bean, SendMessageOptions.DontRequireReceiver);
                    break;
            }

        }

    }
    public void onUseAcceleratorSuccess(StatusEntity bean)
    {

        // Status 0 opens the free-accelerator panel, using `awardNum` as the amount gained and
        // `num` as the remaining videos.
        if (bean.status == 0)//加速剂不足
        {
            Debug.Log("加速剂 不足");
            GameObject.Find("dialog").GetComponent<DialogControl>().showGetJiasu(bean.awardNum, bean.num);
        }
        if (bean.status == 1)//解锁成功
        {
            Debug.Log("解锁 正常");
            transform.root.BroadcastMessage("showLandWater", tempSeedId, SendMessageOptions.DontRequireReceiver);
        }

        //加速剂刷新
        GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
    }

    public void onBuySeedResult(StatusEntity bean)
    {
        if (bean.status == 0)//金币不足
        {
            Debug.Log("购买种子 金币不足");
            GameObject.Find("dialog").GetComponent<DialogControl>().showCoinNotEnough();
        }
        if (bean.status == 1)//购买成功
        {
            Debug.Log("购买种子 正常 刷新title");
            GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();
        }

        // The land list reloads whatever the status.
        getLandList();
    }
    public void onVideoSeedResult(StatusEntity status)
    {
        Debug.Log("看视频获取种子成功");
        // The `?.` skips the refresh when no object named `TitleView` is found.
        GameObject.Find("TitleView")?.GetComponent<TitleControl>().getHomeInfo();
        //刷新土地
        getLandList();
    }
    public void onVideoAcceleratorsResult(StatusEntity status)
    {

        Debug.Log("看视频获取加速剂成功");
        GameObject.Find("TitleView")?.GetComponent<TitleControl>().getHomeInfo();
        transform.root.BroadcastMessage("showLandWater", tempSeedId, SendMessageOptions.DontRequireReceiver);
    }
    public void onError(string message)
    {
        // Only "LandError" tells the land items through `updateError`.
        if (message == "LandError")
        {
            this.gameObject.BroadcastMessage("updateError", SendMessageOptions.DontRequireReceiver);
        }
       
        Debug.Log("Farm Error" + message);
        // Every error closes the cloud-speed panel, even if it was not open.
        GameObject.Find("dialog").GetComponent<DialogControl>().closeCloudSpeedDialog();
    }

    IEnumerator showCloudSpeedAnimation()
    {
        // Blocks clicks for the whole animation. The flag is set back at the end, and a restarted
        // run sets it back when that run finishes.
        GameClickControl.GetGameClick().gameClick = false;

        if (flyCloud != null)
        {
            Destroy(flyCloud);
        }

        //播放云朵音效
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playColudWaterAudio();

        flyCloud = Instantiate(cloudSpeedAnim, cloudSpeedImgBtn.transform.position, Quaternion.identity);
        // Parented to the button so the cloud stays with it.
        flyCloud.transform.parent = cloudSpeedImgBtn.transform;

        //加速2秒
        yield return new WaitForSeconds(2);

        Destroy(flyCloud);

        //调用数据，进行倒计时
        transform.root.BroadcastMessage("showClockTime", 2, SendMessageOptions.DontRequireReceiver);

        // The land list reloads after the animation to show the shortened times.
        GameClickControl.GetGameClick().gameClick = true;
        getLandList();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Stored before `getLandList` runs, so the resume reload passes its guard.
        isBackGround = pauseStatus;
        if (pauseStatus)
        {
            Debug.Log("进入后台");
        }
        else
        {
            getLandList();
            Debug.Log("进入前台");
        }
    }


    public void onGuideSuccess(GuideEntity guide)
    {
        // The guide status from the server is written into "isFirstPlant", which `Update` and the
        // harvest branch in `onUnLockLandSuccess` read. Status 1 shows the red-pack list. Any
        // other status hides it.
        PlayerPrefs.SetInt("isFirstPlant", guide.status);
        if (guide.status == 1)
        {
            if (!redPackListObj.activeSelf)
            {
                redPackListObj.SetActive(true);
            }

            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().guideOverPlayPlyBox();
        }else
        {
            if(redPackListObj.activeSelf)
            {
                redPackListObj.SetActive(false);
            }
        }

    }

    public void closeRuoYindao()
    {
        ruoyindao.SetActive(false);
        // Closing `ruoyindao` reveals the red-pack list.
        if (!redPackListObj.activeSelf)
        {
            redPackListObj.SetActive(true);
        }

    }
}
