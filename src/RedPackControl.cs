/*
 * Manages the red packet button. It asks the Android activity for the packet list and counts
 * packets whose countdown has reached zero. It then shows that count on a badge, or a countdown to
 * the nearest packet when none is ready. One request serves two cases, told apart by clickType: a
 * silent refresh from Start or a finished countdown, or a click that also opens the list panel.
 * List items read the stored array through getRedPackItem and claim a packet through
 * onClickRedPackReceive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RedPackControl : MonoBehaviour, GameListenerHelper.IRedPackListener
{
    public GameObject redpackListObj;
    public GameObject redpackNumImg;
    public Text redPackNumTv;
    public Text redPackTimeTv;

    /// <summary>
    /// 1 for a refresh, 2 when the list panel should open once the result arrives.
    /// </summary>
    int clickType = 1;//是否点击了红包，如果不是则为刷新

    LandEntity[] redPack=null;

    public LandEntity[] getRedPackItem
    {
        get { return redPack; }
    }

    AndroidJavaObject mainActivity;

    bool isUpdate = false;

    /// <summary>
    /// Smallest countdownSecond in the last list; used for the button timer only when no packet is
    /// ready.
    /// </summary>
    int minTime;
    int redPackNum = 0;

    int coinTime = 0;
    Coroutine fruitTimeControl;


    void Awake()
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }


    // Start is called before the first frame update
    void Start()
    {
        redPackListDataUpdate();
    }

    // Update is called once per frame
    void Update()
    {
        if (isUpdate)
        {
            // Applies the counts computed in onRedPackListResult; the flag is cleared first.
            isUpdate = false;
            if (redPackNum > 0)
            {
                // A ready packet replaces any running countdown with the count badge.
                if (null != fruitTimeControl)
                    StopCoroutine(fruitTimeControl);
                redPackTimeTv.text = "";
                redpackNumImg.SetActive(true);
                redPackNumTv.text = redPackNum + "";
            }
            else
            {
                redPackNumTv.text = redPackNum + "" ;
                redpackNumImg.SetActive(false);
                // With nothing ready, the badge hides and the timer counts down to the soonest
                // packet. A minTime of 0 or less just clears the text.
                setRedPackTime(minTime);
            }
        }
    }


    public void onClickRedPack()
    {
        if (redpackListObj.activeSelf)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_redpack_dissmiss", "点击红包列表消失");
            redpackListObj.SetActive(false);
        }
        else
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_redpack_show", "点击红包列表展示");
            redPackListData();
        }
        
    }


   public void onClickRedPackReceive(int redPackId,string redPackMoneyNum) 
    {
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_redpack_item_" + redPackId, "红包点击" + redPackId);
        try
        {
            // Closes the list before handing the packet id and its coin string to the activity.
            if (redpackListObj.activeSelf) {
                redpackListObj.SetActive(false);
            }
            mainActivity.Call("onRedPackReceive", redPackId, redPackMoneyNum);
        }
        catch (Exception e)
        {
            Debug.Log("onClickRedPack ERROR" + e.Message);
        }

    }

    public void redPackListDataUpdate()
    {
        clickType = 1;
        try
        {
            mainActivity.Call("onGetRedPackList", new GameListenerHelper.ICallBackListener(this));
        }
        catch (Exception e)
        {
            Debug.Log("onClickRedPack ERROR" + e.Message);
        }
    }


    void redPackListData()
    {
        clickType = 2;
        try
        {
            mainActivity.Call("onGetRedPackList", new GameListenerHelper.ICallBackListener(this));
        }
        catch (Exception e)
        {
            Debug.Log("onClickRedPack ERROR" + e.Message);
        }
    }


    public void onRedPackListResult(LandEntity[] redPackList) {
        redPack = redPackList;
        // Example: countdowns 30, 0 and -5 give minTime -5 and redPackNum 2. An empty list gives 0
        // and 0, so the badge hides and no timer starts. The list is expected to be non-null.
        minTime = redPackList.Length > 0 ? redPackList[0].countDownSecond : 0;
        redPackNum = 0;
        Debug.Log(redPackList.Length);
        for (int i = 0; i < redPack.Length; i++)
        {
            if (redPack[i].countDownSecond < minTime)
            {
                minTime = redPack[i].countDownSecond;
            }
            if (redPack[i].countDownSecond <= 0)
            {
                redPackNum++;
            }
        }
        // Only a click-triggered request opens the panel, and it opens here in the callback rather
        // than in Update.
        if (clickType == 2)
        {
            GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("show_redpack_list", "红包列表展示");
            redpackListObj.SetActive(true);
        }
        isUpdate = true;
    }

    public void onError(string message)
    {

    }

    /// <summary>
    /// 设置距离下次刷新的时间
    /// </summary>
    /// <param name="second"></param>
    private void setRedPackTime(int second)
    {
        // Stops any earlier countdown so only one coroutine writes the timer text.
        if (null != fruitTimeControl)
            StopCoroutine(fruitTimeControl);
        if (second <= 0)
        {
            redPackTimeTv.text = "";
        }
        else
        {
            redPackTimeTv.text = UnityUtil.getCountdown(second);
            fruitTimeControl = StartCoroutine(fruitCountDown(second));
        }
    }

    /// <summary>
    /// Counts down once per real second, unaffected by time scale. With second = 2 the text shows
    /// 2, then 1 after one second and 0 after two. After three it clears and requests a fresh list,
    /// whose result restarts the display through Update.
    /// </summary>
    IEnumerator fruitCountDown(int second)
    {
        coinTime = second;
        while (coinTime >= 0)
        {
            yield return new WaitForSecondsRealtime(1);
            if (coinTime <= 0)
            {
                redPackTimeTv.text = "";
                // Stops this coroutine through its own handle and clears the handle, so
                // setRedPackTime will not stop it again.
                StopCoroutine(fruitTimeControl);
                if (fruitTimeControl != null)
                    fruitTimeControl = null;
                //刷新红包列表
                redPackListDataUpdate();
            }
            else
            {
                coinTime--;
                redPackTimeTv.text = UnityUtil.getCountdown(coinTime);
            }
        }
    }
}
