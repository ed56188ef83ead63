/*
 * Drives one farm plot from server land data, acting only on LandEntity records whose name equals
 * this object's tag. updateLand switches the land, plaque, fruit, water and coin objects by status
 * and runs a real-time ripening countdown. When the countdown runs out, and after the water or
 * harvest animation, the plot asks FarmControl on Form_land for a fresh land list, which is how
 * new data reaches updateLand again. Clicks are forwarded to FarmControl.onClickUnlockLand with
 * the stored land id.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 农作物操作
/// </summary>
public class LandControl : MonoBehaviour {

    /// <summary>
    /// Crop names in land id order, so id 1 maps to index 0, "白菜". showLandWater and showGetGoods
    /// compare an entry with this object's tag, and an id outside 1 to 9 throws
    /// IndexOutOfRangeException.
    /// </summary>
    private string[] goodsName = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };

    public GameObject greenLand;//未唤醒
    public GameObject yellowLand;//已唤醒
    public GameObject unPlantLand;//土地未种植
    public GameObject paiziView;//解锁
    public GameObject pipe_fruit;//有作物

    public GameObject waterView;//宝不率动画
    public GameObject coinView;//金额动画

    public Text unLock_priceTv;//解锁价格
    public Text unLock_nameTv;//解锁名称
    public Text fruit_timeTv;//成熟倒计时

    public Image timeBg;//时间背景

    public GameObject acceleratedWaterObj;
    public GameObject getGoodsObj;

    public GameObject acceleratedWaterParentObj;
    public GameObject getGoodsParentObj;
    /// <summary>
    /// 农田状态 0:正常 1：空地 2:未成熟 3:已成熟 4:上锁
    /// </summary>
    private int lanStatus = -1;

    private int fruit_id;

    /// <summary>
    /// 点击事件 1上锁点击 2农田种植 3收益 4保鲜剂
    /// </summary>

    Coroutine fruitTimeControl;

    #region 数据更新回调
    /// <summary>
    /// Forwards the stored land id with the click type; type 4 and every other value reach the same
    /// onClickUnlockLand call.
    /// </summary>
    public void onClickLandType(int type) {
        if (type == 4) {
            GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id, 4);
        }
        else
        {
        GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id, type);
        }
    }
    #endregion
    
    #region 土地展示

    /// <summary>
    /// tag is a land id, and only the plot whose tag equals goodsName[tag - 1] reacts. A running
    /// water animation is stopped and restarted rather than queued.
    /// </summary>
    public void showLandWater(int tag)
    {
        if (goodsName[tag - 1].Equals(transform.tag))
        {
            if (acceleratedWaterControl != null)
            {
                StopCoroutine(acceleratedWaterControl);
            }
            waterView.SetActive(false);
            acceleratedWaterControl = StartCoroutine(showAcceleratedWaterAnimation());
        }
    }

    /// <summary>
    /// Uses the same id-to-tag match through tag.id. needCoin is passed to the harvest card, and
    /// the coin and fruit views are hidden while it plays.
    /// </summary>
    public void showGetGoods(StatusEntity tag)
    {
        if (goodsName[tag.id - 1].Equals(transform.tag))
        {
            if (getFruitAnimControl != null)
            {
                StopCoroutine(getFruitAnimControl);
            }
            coinView.SetActive(false);
            pipe_fruit.SetActive(false);
            getFruitAnimControl = StartCoroutine(showGetFruitAnimation(tag.needCoin));
        }
    }
    //接受数据
    public void updateLand(LandEntity land){
        Debug.Log("111111");
        // A null land or a record for another plot is ignored. An unchanged status only restarts
        // the countdown of an unripe plot (2). A changed status first hides the fruit, water and
        // coin views, and the switch then turns on the views that status needs.
        if (land!=null && land.name.Equals(transform.tag))
        {
            fruit_id = land.id;
            // lanStatus starts at -1, so the first record with any status from 0 to 4 always
            // reaches the switch.
            if(lanStatus == land.status)
            {
                if (land.status == 2)
                {
                    setFruitTime(land.countDownSecond);
                }
                return;
            }
            lanStatus = land.status;
            pipe_fruit.SetActive(false);
            waterView.SetActive(false);
            coinView.SetActive(false);
            switch (land.status)
            {
                case 0:
                    paiziView.SetActive(false);
                    yellowLand.SetActive(false);
                    unPlantLand.SetActive(false);
                    greenLand.SetActive(true);
                    break;
                case 1:
                    greenLand.SetActive(false);
                    yellowLand.SetActive(false);                    
                    unPlantLand.SetActive(true);

                    // A failure here, such as a missing component, is logged and swallowed so the
                    // switch still completes.
                    try
                    {
                        gameObject.GetComponent<seed>().setSeedType(fruit_id);
                    }
                    catch (Exception e)
                    {
                        Debug.Log("Seed ERROR" + e.Message);
                    }
                    break;
                case 2:
                    unPlantLand.SetActive(false);
                    greenLand.SetActive(false);
                    yellowLand.SetActive(true);
                    pipe_fruit.SetActive(true);
                    waterView.SetActive(true);
                    setFruitTime(land.countDownSecond);
                    try
                    {
                        gameObject.GetComponent<RipeFruit>().setFruitType(fruit_id);
                    }
                    catch (Exception e)
                    {
                        Debug.Log("RipeFruit ERROR" + e.Message);
                    }
                    break;

                case 3:
                    unPlantLand.SetActive(false);
                    greenLand.SetActive(false);
                    yellowLand.SetActive(true);
                    coinView.SetActive(true);
                    pipe_fruit.SetActive(true);
                    setFruitTime(land.countDownSecond);
                    try
                    {
                        gameObject.GetComponent<RipeFruit>().setFruitType(fruit_id);
                    }
                    catch (Exception e)
                    {
                        Debug.Log("RipeFruit ERROR" + e.Message);
                    }
                    break;
                case 4:
                    greenLand.SetActive(true);
                    paiziView.SetActive(true);
                    yellowLand.SetActive(false);
                    unPlantLand.SetActive(false);

                    // A locked plot shows "解锁" plus the land name, and the unlock price as plain
                    // text.
                    unLock_nameTv.text = "解锁" + land.name;
                    unLock_priceTv.text = land.unlockPrice + "";
                    break;
                default:
                    greenLand.SetActive(true);
                    paiziView.SetActive(false);
                    yellowLand.SetActive(false);
                    unPlantLand.SetActive(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Stops any running countdown before starting a new one, so only one coroutine writes
    /// fruit_timeTv.
    /// </summary>
    private void setFruitTime(int second){
        Debug.Log("second"+second);
        if (fruitTimeControl != null){
            StopCoroutine(fruitTimeControl);
        }
        fruitTimeControl = StartCoroutine(fruitCountDown(second));
    }
  
    /// <summary>
    /// Zero or fewer seconds hide the timer at once. Otherwise the remaining time is shown, and the
    /// loop ticks once per real-time second, unaffected by Time.timeScale.
    /// </summary>
    private IEnumerator fruitCountDown(int second){
        if (second <= 0)
        {
            fruit_timeTv.text = "";
            timeBg.gameObject.SetActive(false);
            if (fruitTimeControl != null) {
                StopCoroutine(fruitTimeControl);
            }
        }
        else{
            timeBg.gameObject.SetActive(true);
            fruit_timeTv.text = UnityUtil.getCountdown(second);
        }
        // Example with second = 2: the timer shows 2, then 1 and 0 at one-second steps, and one
        // second after 0 it hides and requests the land list, about three seconds in. With 0 there
        // is still one wait before the request, and a negative value requests nothing.
        int coinTime = second;
        while (coinTime >= 0)
        {
            yield return new WaitForSecondsRealtime(1);
            // The coroutine stops itself here so that the loop, whose condition still holds at 0,
            // does not tick again.
            if (coinTime <= 0) {
                fruit_timeTv.text = "";
                timeBg.gameObject.SetActive(false);
                StopCoroutine(fruitTimeControl);
                GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();            
            } else {
                coinTime--;
                fruit_timeTv.text = UnityUtil.getCountdown(coinTime);
            }
        }
    }


    /// <summary>
    /// 加速剂
    /// </summary>
    Coroutine acceleratedWaterControl;
    private GameObject acceleratedWater;//显示加速剂
    /// <summary>
    /// 开始播放动画 飘散加速剂
    /// </summary>
    private IEnumerator showAcceleratedWaterAnimation()
    {
        if (acceleratedWater != null)
        {
            Destroy(acceleratedWater);
        }
        // Any earlier effect is destroyed first, so at most one water effect exists. The new one
        // is placed at the parent's position and then attached to it.
        acceleratedWater = Instantiate(acceleratedWaterObj, acceleratedWaterParentObj.transform.position, Quaternion.identity);
        acceleratedWater.transform.parent = acceleratedWaterParentObj.transform;
        // This wait uses scaled time, unlike the countdown. Afterwards the effect is removed and
        // the land list is refreshed.
        yield return new WaitForSeconds(1.5f);
        Destroy(acceleratedWater);
        GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
    }

    Coroutine getFruitAnimControl;//获取农作物
    private GameObject getGoodsSpr;//获取农作物
    private IEnumerator showGetFruitAnimation(int coinNum)
    {
        if (getGoodsSpr != null)
        {
            Destroy(getGoodsSpr);
        }
        getGoodsSpr = Instantiate(getGoodsObj, getGoodsParentObj.transform.position, Quaternion.identity);
        getGoodsSpr.transform.SetParent(getGoodsParentObj.transform);
        // The card shows the crop for this plot's id and the coin amount passed in from
        // showGetGoods.
        getGoodsSpr.GetComponent<WareItem>().setFruitType(fruit_id);
        getGoodsSpr.GetComponent<WareItem>().setGoodsData(coinNum);
        yield return new WaitForSeconds(1.5f);
        Destroy(getGoodsSpr);
        GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
        GameObject.Find("OrderView").GetComponent<OrderControl>().getOrderData();
    }
    #endregion
}
