/*
 * One entry in the red packet list. On enable it takes its packet from RedPackControl's array by
 * the index written in its tag, then counts down that packet's seconds. While the countdown runs,
 * a click is only logged. Once it reaches zero, the text shows the open label and a click forwards
 * the packet id and coin string to RedPackControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Red_pack_item : MonoBehaviour
{
    public Text red_pack_timeTv;
    LandEntity[] redPackItem;
    int index = 0;

    int coinTime = 0;
    Coroutine fruitTimeControl;
    void OnEnable()
    {
        redPackItem = GameObject.Find("RedPackList").GetComponent<RedPackControl>().getRedPackItem;
        // Nothing is set up unless the array holds at least ten packets, which keeps tags 0 to 9
        // in range.
        if (redPackItem != null && redPackItem.Length >= 10)
        {
            try
            {
                // A tag that is not an integer leaves index at 0.
                int.TryParse(this.tag, out index);
            }
            catch (Exception)
            {
                index = 0;
            }
            // Reset so a countdown stopped in OnDisable does not carry its old value into the
            // click check.
            coinTime = 0;
            setRedPackTime(redPackItem[index].countDownSecond);
        }
    }

    void OnDisable()
    {
        if (null != fruitTimeControl)
            StopCoroutine(fruitTimeControl);
    }

    public void onClickRedPackItem() 
    {
        // Clicks are accepted only once coinTime is 0 or less, which fruitCountDown sets when it
        // finishes.
        if (coinTime <= 0 && redPackItem != null)
        {
            GameObject.Find("RedPackList").GetComponent<RedPackControl>().onClickRedPackReceive(redPackItem[index].id, redPackItem[index].coinsStr);
        }
        else
        {
            Debug.Log("红包还在倒计时");
        }
    }

    public void setRedPackTime(int second)
    {
        if (null != fruitTimeControl)
            StopCoroutine(fruitTimeControl);
        if (second <= 0)
        {
            red_pack_timeTv.text = "拆开";
        }
        else
        {
            red_pack_timeTv.text = UnityUtil.getCountdown(second);
            fruitTimeControl = StartCoroutine(fruitCountDown(second));
        }
    }

    IEnumerator fruitCountDown(int second)
    {
        coinTime = second;
        while (coinTime >= 0)
        {
            yield return new WaitForSecondsRealtime(1);
            if (coinTime <= 0)
            {
                // Clamped to 0 so onClickRedPackItem accepts clicks.
                coinTime = 0;
                red_pack_timeTv.text = "拆开";
                StopCoroutine(fruitTimeControl);
                if (fruitTimeControl != null)
                    fruitTimeControl = null;
            }
            else
            {
                coinTime--;
                red_pack_timeTv.text = UnityUtil.getCountdown(coinTime);
            }
        }
    }
}
