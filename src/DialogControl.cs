/*
 * Opens and closes the game's modal panels and keeps the values those panels show. Most show
 * methods turn on the shared `dialog` backdrop plus one panel, and the matching close method turns
 * both off. Values passed to a show method are stored in fields that other components read later,
 * such as seed id, price and video count for the seed-shortage panel, or the land id for the
 * unlock panel. The cloud-speed panel opens only when the Android activity answers `checkCloud`,
 * through `onGetCheckCloudListResult` or `onError`. Several show methods also send an analytics
 * event through `UnityToAndroid.onEventUtil`.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogControl : MonoBehaviour, GameListenerHelper.IDialogListener
{
    /// <summary>
    /// Remaining cloud-speed uses. `FarmControl.onSpeedUpSuccess` writes it through
    /// `CloudSpeedNum`, and `showCloudSpeedDialog` refuses to start when it is zero or less.
    /// </summary>
    private int cloudSpeedNum;
    /// <summary>
    /// Set by `showGetJiasu`. `FarmControl.onVideoAcceleratorReceive` reads it through
    /// `getJiasujiNum` and shows the "used up" toast instead of requesting a video when it is zero
    /// or less.
    /// </summary>
    private int jiasujiNum;
    private int seedId;
    /// <summary>
    /// Holds -1 for seed ids 8 and 9, which have no video option. `Seed_Not_Enouth` blanks its
    /// count text when this is negative.
    /// </summary>
    private int seedVideoNum;
    private int seedBuyPrice;
    private int unLockLandId;

    public int CloudSpeedNum { get => cloudSpeedNum; set => cloudSpeedNum = value; }
    public int getJiasujiNum { get => jiasujiNum; set => jiasujiNum = value; }
    public int SeedId { get => seedId; set => seedId = value; }
    public int SeedVideoNum { get => seedVideoNum; set => seedVideoNum = value; }
    public int SeedBuyPrice { get => seedBuyPrice; set => seedBuyPrice = value; }
    public int UnLockLandId { get => unLockLandId; set => unLockLandId = value; }
    public GameObject dialog;

    public GameObject get_coin;
    public GameObject jiasu;
    public GameObject jiesuodikuai;
    public GameObject coin_not_enough;
    public GameObject use_speed_water;
    public GameObject cloud_speed;
    public GameObject homeWare;
    public GameObject seed_not_enough;
    public GameObject seed_not_enough2;
    public GameObject order_success;
    public GameObject order_fail;
    public GameObject getGoodsDialog;
    public GameObject orderReceiveDialog;
    public GameObject redPackPlan;
    public GameObject goodsSprit;
    public GameObject goodsUnlockSprit;
    public GameObject seedNoSprite;

    public Text cloudSpeedNumTv;
    public Text videoBuySeedPriceTv;
    public Text videoBuySeedNumTv;
    public Text jiasujiNumTv;
    public Text jiasuNumTv;
    public Text getGoodsTitle;
    public Text orderRedPackMoneyTv;
    public Text orderRedPackMoneyBtnTv;
    public GameObject get_box;
    public Text boxnum;
    public Text jiasuGetNumtv;
    public Text jiasuGetNumBtntv;

    private AndroidJavaObject mainActivity;
    public Button seedBtnReceive;

    public Text orderSuccessTitle;
    /// <summary>
    /// Set only by `showOrderSuccess`. It decides the order-receive button label, the analytics
    /// event names and whether closing opens withdrawal. It is 0 until an order succeeds, so the
    /// Awake warm-up shows the "开心收下" label.
    /// </summary>
    private int tempOrderLevel;
    private int receiveMoney;

    /// <summary>
    /// Rewrites the cloud-speed count text on every GUI event, so the text follows `cloudSpeedNum`
    /// without a separate refresh call.
    /// </summary>
    private void OnGUI()
    {
        cloudSpeedNumTv.text = "每天晚上0点重置视频次数(剩余" + cloudSpeedNum + "次)";
    }

     void Awake()
    {
        // Later requests to the Java side go through `mainActivity`. `showCloudSpeedDialog` checks
        // it for null before calling it.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        //种子不足弹窗
        showSeedNotEnough(1, 1, -1);
        // Opening and then closing the seed panel runs its show path once at startup with id 1,
        // price 1 and count -1. The -1 skips the analytics event, and the close hides both seed
        // panel variants.
        closeSeedNotEnough();

        //解锁地块弹窗
        showJieSuoDiKuai(1);
        // The same show-then-close warm-up for the unlock panel leaves `UnLockLandId` at 1 until a
        // real unlock replaces it.
        closeJieSuoDiKuai();

        //订单完成红包收取
        showOrderReceiveDialog(-1);
        // This warm-up also calls getHomeInfo, so a TitleView object must already exist when Awake
        // runs. It is hidden without closeOrderReceiveDailog, which reports a click the player
        // never made.
        dialog.SetActive(false);
        orderReceiveDialog.SetActive(false);
    }

    public void showRedPackPlan()
    {
        dialog.SetActive(true);
        redPackPlan.SetActive(true);
        //友盟埋点
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_chaihongbao_dialog", "展示拆红包弹窗");
    }
    public void closeRedPackPlan()
    {
        dialog.SetActive(false);
        redPackPlan.SetActive(false);
    }

    public void showGetCoin()
    {
        dialog.SetActive(true);
        get_coin.SetActive(true);
    }
    public void closeGetCoin()
    {
        dialog.SetActive(false);
        get_coin.SetActive(false);
    }

    public void showGetJiasu(int getnum, int num)
    {
        // Stores the remaining count for the later video check. For example, `showGetJiasu(3, 2)`
        // shows "+3" as the amount gained and "剩余2次" as the remaining count.
        jiasujiNum = num;
        dialog.SetActive(true);
        jiasu.SetActive(true);
        jiasuGetNumtv.text = "+" + getnum;
        jiasuNumTv.text = "每天晚上0点重置视频次数(剩余" + num + "次)";

        //友盟埋点
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_free_get_accelerometer_dialog", "免费获得加速剂弹窗");
    }

    public void closeGetJiasu()
    {
        dialog.SetActive(false);
        jiasu.SetActive(false);
    }

    public void showJieSuoDiKuai(int id)
    {
        // The id is set before the panel is activated, so a component that reads `UnLockLandId`
        // during activation, such as `UnLockGoods.OnEnable`, sees the new id.
        UnLockLandId = id;
        Debug.Log("unLockLandId" + id);
        dialog.SetActive(true);
        jiesuodikuai.SetActive(true);
    }

    public void closeJieSuoDiKuai()
    {
        dialog.SetActive(false);
        jiesuodikuai.SetActive(false);
    }

    public void showCoinNotEnough()
    {
        dialog.SetActive(true);
        coin_not_enough.SetActive(true);
    }

    public void closeCoinNotEnough()
    {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
    }
    public void closeCoinNotEnoughJump()
    {
        dialog.SetActive(false);
        coin_not_enough.SetActive(false);
        // Same as `closeCoinNotEnough`, then hands control to the daily-welfare entry on
        // `UnityToAndroid`.
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickEveryDayWelfare();
    }

    public void showSeedNotEnough(int id, int buyPrice, int num)
    {
        SeedId = id;
        SeedBuyPrice = buyPrice;
        dialog.SetActive(true);
        // Seed ids 8 and 9 use the second panel, with the receive button hidden and `SeedVideoNum`
        // forced to -1. Every other id uses the first panel and shows its video count. For
        // example, `(8, 50, 3)` still stores -1.
        if (id == 8 || id == 9)
        {
            SeedVideoNum = -1;
            seedBtnReceive.gameObject.SetActive(false);
            seed_not_enough2.SetActive(true);
        }
        else
        {
            SeedVideoNum = num;
            seedBtnReceive.gameObject.SetActive(true);
            seed_not_enough.SetActive(true);
        }
     
      
       
        //友盟埋点
        if (num != -1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_Insufficient_seeds_dialog", "没有种子弹窗");
        }
    }

    public void closeSeedNotEnough()
    {
        dialog.SetActive(false);
        seed_not_enough.SetActive(false);
        seed_not_enough2.SetActive(false);
    }

    public void showUseSpeedWater(int num)
    {
        dialog.SetActive(true);
        use_speed_water.SetActive(true);
        // Shows the owned amount using Unity rich-text colour tags.
        jiasujiNumTv.text = "已拥有 <color=#FF9128>" + num + "</color>";
    }

    public void closeUseSpeedWater()
    {
        dialog.SetActive(false);
        use_speed_water.SetActive(false);
    }

    public void showCloudSpeedDialog()
    {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
        int time = GameObject.Find("TitleView").GetComponent<TitleControl>().CloudSpeedTime;
        Debug.Log(cloudSpeedNum + "cloudSpeedNum" + time + "time");
        // The branches are tested in order, so the count check wins over the timer. With count 3
        // and time 40 the "wait" toast appears. With count 0 and time 40 the "used up" toast
        // appears. Only a positive count with the timer at zero or below asks Java whether any
        // land can be sped up.
        if (cloudSpeedNum > 0 && time <= 0)
        {
            if (mainActivity != null)
            {
                try
                {
                    // The answer arrives later in `onGetCheckCloudListResult`, which opens the
                    // panel, or in `onError`.
                    mainActivity.Call("checkCloud", new GameListenerHelper.ICallBackListener(this));
                }
                catch (System.Exception e)
                {
                    onError("CloudError");
                    Debug.Log("checkCloud ERROR" + e.Message);
                }
            }
            else
            {
                onError("CloudError");
            }

        }
        else if (cloudSpeedNum <= 0)
        {
            GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("云朵加速已用完，明天再用吧~");
        }
        else if (time > 0)
        {
            GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("稍等片刻，云朵马上就来~");
        }

    }
    public void closeCloudSpeedDialog()
    {
        dialog.SetActive(false);
        cloud_speed.SetActive(false);
    }

    /// <summary>
    /// Unlike the other panels, the warehouse panel does not touch the shared backdrop.
    /// </summary>
    public void showHomeWareDialog()
    {
        homeWare.SetActive(true);
    }
    public void closeHomeWareDialog()
    {
        homeWare.SetActive(false);
    }

    public void showOrderSuccess(int orderLevel)
    {
        tempOrderLevel = orderLevel;
        dialog.SetActive(true);
        order_success.SetActive(true);
        orderSuccessTitle.text = "完成" + orderLevel + "级订单";
    }

    public void closeOrderSuccess()
    {
        dialog.SetActive(false);
        order_success.SetActive(false);
    }

    public void showOrderFailDialog()
    {
        dialog.SetActive(true);
        order_fail.SetActive(true);
    }

    public void closeOrderFailDailog()
    {
        dialog.SetActive(false);
        order_fail.SetActive(false);
    }

    public void showOrderReceiveDialog(int money)
    {
        // -1 marks the Awake warm-up. It skips the reward sound, keeps `receiveMoney` unchanged,
        // sends no analytics event and is shown as 0.
        if (money != -1)
        {
            GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playgetRewardAudio();
            receiveMoney = money;
            //友盟埋点
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_reward_redPack_" + tempOrderLevel, "获得红包" + tempOrderLevel);
        }
        dialog.SetActive(true);
        orderReceiveDialog.SetActive(true);
        if (money == -1)
        {
            money = 0;
        }
        orderRedPackMoneyTv.text = money + "<size=50>元</size>";
        // Level 1 gets the withdraw label, to match `closeOrderReceiveDailog`, which opens
        // withdrawal only for level 1.
        if (tempOrderLevel == 1)
        {
            orderRedPackMoneyBtnTv.text = "前往提现";
        }
        else
        {
            orderRedPackMoneyBtnTv.text = "开心收下";
        }

        // Refreshes the header on every call, including the warm-up.
        GameObject.Find("TitleView").GetComponent<TitleControl>().getHomeInfo();

    }

    public void closeOrderReceiveDailog()
    {
        dialog.SetActive(false);
        orderReceiveDialog.SetActive(false);
        //友盟埋点
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_withdraw_redPack_" + tempOrderLevel, "获得红包" + tempOrderLevel + "级");
        // Only a level-1 order's close opens withdrawal.
        if (tempOrderLevel == 1)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onClickWithDraw(1);
        }
    }

    public void showGetSingoGoodsDialog(int id, int type, int num)
    {
        dialog.SetActive(true);
        getGoodsDialog.SetActive(true);
        try
        {
            // Type 1 shows a seed icon and title. Any other type is shown as an accelerator.
            if (type == 1)
            {
                getGoodsTitle.text = "恭喜获得种子";
                goodsSprit.GetComponent<WareItem>().setSeedType(id);
            }
            else
            {
                getGoodsTitle.text = "恭喜获得加速剂";
                goodsSprit.GetComponent<WareItem>().setJsjType(id);
            }
            goodsSprit.GetComponent<WareItem>().setGoodsNum("+" + num);
        }
        catch (System.Exception e)
        {
            Debug.Log("获取物品弹窗Error" + e.Message);
            // If the icon setup throws, the half-filled panel is closed instead of being left
            // open.
            closeGetSingoGoodsDailog();
        }

    }

    public void closeGetSingoGoodsDailog()
    {
        dialog.SetActive(false);
        getGoodsDialog.SetActive(false);
    }

    public void showGetBox()
    {
        dialog.SetActive(true);
        get_box.SetActive(true);
        // Reads the remaining box count from `TitleControl` when the panel opens. Later changes
        // are not reflected until the next open.
        boxnum.text = "每天晚上0点重置视频次数(剩余" + GameObject.Find("TitleView").GetComponent<TitleControl>().getBoxNum + "次)";

        //友盟埋点
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_flyBox_dialog", "飞行宝箱弹窗");
    }

    public void closeGetBox()
    {
        dialog.SetActive(false);
        get_box.SetActive(false);
    }


    public void onGetCheckCloudListResult(GuideEntity bean)
    {
        // Status 0 from `checkCloud` opens the cloud-speed panel. Any other status only shows the
        // "nothing to speed up" toast.
        if (bean.status == 0)//可用
        {
            dialog.SetActive(true);
            cloud_speed.SetActive(true);
            //友盟埋点
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_cloud_speed_up_dialog", "云朵加速弹窗");
        }
        else { GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("没有土地可以加速，先去种植吧～"); }

    }
    public void onError(string message)
    {
        // Shows the same toast for every message, including the "CloudError" passed by
        // `showCloudSpeedDialog`.
        GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("没有土地可以加速，先去种植吧～");
    }
}
