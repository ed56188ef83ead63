/*
 * Runs one farm plot through the FruitCodeType and LandAnimation components on the same object,
 * matched to land records by its tag. updateLand only stores a matching LandEntity, and the next
 * Update applies it. Applying it picks the land and fruit look, the floating badge and the click
 * type from the status, then restarts the ripening countdown. Clicks send the click type to
 * FarmControl on Form_land with an analytics event. Like an expired countdown, the water and
 * harvest animations end by requesting a fresh land list. The PlayerPrefs key isFirstPlant
 * controls the guide countdown and the flying clock.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 土地农作物或土地
public class NewFruitControl : MonoBehaviour
{
    /// <summary>
    /// Crop names by land id minus one. showLandWater and showGetGoods match an entry against the
    /// tag, and an id outside 1 to 9 throws.
    /// </summary>
    private string[] goodsName = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };
    /// <summary>
    /// 解锁的土地图片
    /// </summary>
    public Image paiziImg;
    public Text guideTimeTv;

    public Text unLockPriceTv;
    public Text unLockNameTv;
    public Text onClickViewTv;
    public GameObject floatCodeObj;

    private int fruit_id;

    /// <summary>
    /// Action sent on click: -1 none, 1 unlock, 2 plant, 3 harvest, 4 accelerator. It is set by
    /// updateLandData and setFloatCode.
    /// </summary>
    private int clickType = -1;
    /// <summary>
    /// Last applied status, -1 until the first update, so any real status is redrawn.
    /// </summary>
    private int tempLandStatus = -1;
    private bool isPlayAnimation=false;//是否播放动画
    private bool isPlayJiasuji = false;//加速期间
    private bool isPlayGetGoodsAnim =false;
    private bool isPlayJiasujiAnim = false;// 加速动画
    /// <summary>
    /// These seconds are copied from each applied LandEntity, and showClockTime flies a clock only
    /// while the matching value is above zero.
    /// </summary>
    private int jiasujiTimeSecend = 0;//加速剂倒计时
    private int cloudTimeSecend = 0;//保鲜剂倒计时
    public GameObject flyClock;//飞翔时钟

    //点击事件处理

    public void onClickLanType() {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
        // A click acts only when a click type is set and FruitCodeType reports its badge as shown;
        // otherwise it only reloads the land list.
        if (clickType != -1 && gameObject.GetComponent<FruitCodeType>().getIsShow ) {
            isPlayAnimation = true;
            Debug.Log("clickType"+clickType+"fruit_id"+fruit_id);
            if (clickType == 4)
            {
                GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_accelerometer_farm_"+fruit_id,"使用加速剂"+fruit_id);
                GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id,4);
            }
            else
            {
                if (clickType == 2)
                {
                    GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_plant_farm_id_"+fruit_id,"种植农作物id_"+fruit_id);
                }

                if (clickType == 3)
                {
                    GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("click_reward_farm_id_"+fruit_id,"收获农作物id_"+fruit_id);
                }
                // Type 1 is not sent here, because locked plots go through onClickUnlockLandType.
                if (clickType != 1)
                {
                    GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id,clickType);
                }
            }
        }
        else{
            GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
        }
    }

    /// <summary>
    /// Sends type 1 whenever any click type is set, whatever its value.
    /// </summary>
    public void onClickUnlockLandType() {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
        if (clickType != -1 ) {
            Debug.Log("clickType"+clickType+"fruit_id"+fruit_id);
            GameObject.Find("Form_land").GetComponent<FarmControl>().onClickUnlockLand(fruit_id,1);
        }
        else{
            GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
        }
    }


    #region 数据更新回调
    public void updateError(){
        Debug.Log("更新土地失败");
        isPlayAnimation = false;
    }

    private bool isUpdateLandSuccess = false;
    private LandEntity tempLandData;

    /// <summary>
    /// Only records whose name equals the tag are kept. If several arrive before one frame, only
    /// the last is applied by Update.
    /// </summary>
    public void updateLand(LandEntity land){
        if (land.name == transform.tag) {
            tempLandData = land;
            isUpdateLandSuccess = true;
        }
    }

    void Update(){
        if (isUpdateLandSuccess)
        {
            // Once isFirstPlant is stored as nonzero, the plot's local z is reset to 0 and the
            // guide text is hidden before the data is applied.
            if (PlayerPrefs.GetInt("isFirstPlant", 0) != 0)
            {
                Vector3 temp = transform.localPosition;
                temp.z = 0;
                transform.localPosition = temp;
                if (guideTimeTv != null)
                {
                    guideTimeTv.gameObject.SetActive(false);
                }
            }
            updateLandData(tempLandData);
            isUpdateLandSuccess = false;
        }
    }

    /// <summary>
    /// The accelerator seconds, cloud seconds and id refresh on every call. If the status is
    /// unchanged, an unripe plot (2) only restarts its countdown, and the method returns.
    /// </summary>
    private void updateLandData(LandEntity land){
        jiasujiTimeSecend = land.acceleratorsSecond;
        cloudTimeSecend = land.cloudSecond;
        fruit_id = land.id;
        if (land.status == tempLandStatus){
            if (land.status == 2){
                setFruitTime(land.countDownSecond);
            }
            return;
        }
        if (jiasujiTimeControl != null){
            StopCoroutine(jiasujiTimeControl);
        }
        tempLandStatus = land.status;

        Debug.Log(land.status + "name" + land.name);
        if (paiziImg.gameObject.activeSelf){
            paiziImg.gameObject.SetActive(false);
        }
        switch (land.status)
        {
            case 0://未解锁
                setLandType(0);
                setLandFruitType(land.id, false);
                // setFloatCode with type -2 hides the badge and leaves clickType alone, so the
                // case sets clickType itself. The other cases pass the same value to both.
                setFloatCode(-2, 0, -1);
                clickType = -1;
                break;
            case 1://空着
                setLandType(1);
                setLandFruitType(land.id, false);
                setFloatCode(0, land.id, 2);
                clickType = 2;
                break;
            case 2://种植期间
                setLandType(2);
                setLandFruitType(land.id, true);
                setFloatCode(1, land.id, 4);
                clickType = 4;
                break;
            case 3://收获
                setLandType(2);
                setLandFruitType(land.id, true);
                setFloatCode(2, land.id, 3);
                clickType = 3;
                break;
            case 4://解锁
                if (!paiziImg.gameObject.activeSelf)
                {
                    paiziImg.gameObject.SetActive(true);
                }
                setLandType(0);
                setLandFruitType(land.id, false);
                // A locked plot hides the badge and shows the plaque with "解锁", the name and the
                // price; its clicks are routed as unlock.
                setFloatCode(-2, 0, 1);
                unLockNameTv.text = "解锁" + land.name;
                unLockPriceTv.text = land.unlockPrice + "";
                clickType = 1;
                break;
            default:
                setLandType(0);
                setLandFruitType(land.id, false);
                setFloatCode(-2, 0, -1);
                clickType = -1;
                Debug.Log("default" + clickType);
                break;
        }
        // This runs on every status change, so a plot with no remaining seconds gets its timer
        // cleared.
        setFruitTime(land.countDownSecond);
        isPlayAnimation = false;
    }

    /// <summary>
    /// Five real seconds after the water animation, the accelerator badge (code 10, click 4)
    /// returns, but only if the plot is still unripe.
    /// </summary>
    private IEnumerator jiasujiCountDown()
    {
        yield return new WaitForSecondsRealtime(5);
        isPlayJiasuji = false;
        if (tempLandStatus == 2)
        {
            setFloatCode(1, fruit_id, 4);
        }
    }
    #endregion

    #region 土地展示
    public void setLandType(int type){
        Debug.Log(transform.tag + "设置土地"+type);
        gameObject.GetComponent<FruitCodeType>().setLandType(type);
    }

    public void setLandFruitType(int type, bool isShow){
        Debug.Log(transform.tag + "设置农作物" + type+ "isShow" + isShow);
        gameObject.GetComponent<FruitCodeType>().setFruitType(type);
        gameObject.GetComponent<FruitCodeType>().setFruitShow(isShow);
    }

    /// <summary>
    /// type picks the badge image: 0 shows the crop id, 1 shows code 10 and 2 shows code 11. Any
    /// other value except -2 shows the badge with its current image. clickTypes becomes clickType
    /// unless type is -2.
    /// </summary>
    public void setFloatCode(int type, int id, int clickTypes){
        Debug.Log("setFloatCodeid" + clickTypes);
        if (type == -2){
            gameObject.GetComponent<FruitCodeType>().setFloatShow(false);
            return;
        }
        clickType = clickTypes;
        if (type == 0){
            gameObject.GetComponent<FruitCodeType>().setFloatCodeType(id);
        }else if (type == 1){
            gameObject.GetComponent<FruitCodeType>().setFloatCodeType(10);
        }else if (type == 2){
            gameObject.GetComponent<FruitCodeType>().setFloatCodeType(11);
        }
        gameObject.GetComponent<FruitCodeType>().setFloatShow(true);
    }

    /// <summary>
    /// The previous countdown is always stopped first. For 0 or fewer seconds, the text is cleared,
    /// the timer sprite is made transparent and the guide text is hidden. Otherwise the sprite gets
    /// alpha 180/255, and a new countdown starts from the value shown.
    /// </summary>
    public void setFruitTime(int second){
        Debug.Log("second" + second);
        if (fruitTimeControl != null)
        {
            StopCoroutine(fruitTimeControl);
        }
        if (second <= 0)
        {
            fruit_timeTv.text = "";
            timeSpriteCompent.color = new Color(1, 1, 1, 0);
            if (fruitTimeControl != null)
            {
                StopCoroutine(fruitTimeControl);
            }
            if (guideTimeTv != null)
            {
                guideTimeTv.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            timeSpriteCompent.color = new Color(1, 1, 1, 180 / 255f);
            fruit_timeTv.text = UnityUtil.getCountdown(second);
            fruitTimeControl = StartCoroutine(fruitCountDown(second));
        }
    }

    /// <summary>
    /// 农作物倒计时
    /// </summary>
    Coroutine fruitTimeControl;
    public Text fruit_timeTv;
    public SpriteRenderer timeSpriteCompent;
    private IEnumerator fruitCountDown(int second){
        int coinTime = second;
        // Example with second = 2: the countdown shows 1 and then 0 at one-second steps. One
        // second later it clears both texts, hides the sprite and requests the land list, about
        // three seconds in.
        while (coinTime >= 0){
            yield return new WaitForSecondsRealtime(1);
            if (coinTime <= 0)
            {
                fruit_timeTv.text = "";
                if (guideTimeTv != null)
                {
                    guideTimeTv.gameObject.SetActive(false);
                }
                timeSpriteCompent.color = new Color(1, 1, 1, 0);
                StopCoroutine(fruitTimeControl);
                fruitTimeControl = null;
                GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
            }
            else
            {
                coinTime--;
                fruit_timeTv.text = UnityUtil.getCountdown(coinTime);
                // The guide copy of the countdown shows only while isFirstPlant is 0, which is
                // also its value when the key is missing.
                if (guideTimeTv != null)
                {
                    // 引导状态
                    if (PlayerPrefs.GetInt("isFirstPlant", 0) == 0)
                    {
                        if (guideTimeTv != null)
                        {
                            guideTimeTv.gameObject.SetActive(true);
                        }
                        guideTimeTv.text = UnityUtil.getCountdown(coinTime);
                    }
                    else
                    {
                        guideTimeTv.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public GameObject acceleratedWaterParentObj;
    public GameObject getGoodsParentObj;
    /// <summary>
    /// 加速剂
    /// </summary>
    public GameObject acceleratedWaterObj;
    Coroutine acceleratedWaterControl;
    GameObject acceleratedWater;//显示加速剂
    public GameObject getGoodsObj;

    public void showLandWater(int tag){
        if (goodsName[tag - 1].Equals(transform.tag))
        {
           // Calls made while the animation runs are ignored rather than restarting it.
           // isPlayJiasujiAnim clears when the animation ends.
           if(!isPlayJiasujiAnim){
               isPlayJiasujiAnim = true;
               isPlayJiasuji = true;
               gameObject.GetComponent<FruitCodeType>().setFloatShow(false);
               acceleratedWaterControl = StartCoroutine(showAcceleratedWaterAnimation());
           }
        }
    }

    /// <summary>
    /// 开始播放动画 飘散加速剂
    /// </summary>
    private IEnumerator showAcceleratedWaterAnimation()
    {
        //播放音效 保鲜
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playColudWaterAudio();
        gameObject.GetComponent<LandAnimation>().showPlayWaterAnim();
        yield return new WaitForSeconds(1.4f);
        gameObject.GetComponent<LandAnimation>().closePlayWaterAnim();
        if (jiasujiTimeControl != null)
        {
            StopCoroutine(jiasujiTimeControl);
        }
        // Starts the five-second badge restore and replaces any pending one.
        jiasujiTimeControl = StartCoroutine(jiasujiCountDown());
        isPlayJiasujiAnim = false;
        // GetInt without a default returns 0 for a missing key, so the clock flies only after
        // isFirstPlant is stored as 1.
        if (PlayerPrefs.GetInt("isFirstPlant") == 1)
        {
            showClockTime(1);
        }
        GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
    }

    Coroutine jiasujiTimeControl;

    /// <summary>
    /// 显示卡片
    /// </summary>
    public void showGetGoods(StatusEntity tag){
        // Uses the same id-to-tag match as showLandWater. needCoin goes to the harvest animation,
        // and a call made while it plays is ignored.
        if (goodsName[tag.id - 1].Equals(transform.tag))
        {
            if (!isPlayGetGoodsAnim)
            {
                isPlayGetGoodsAnim =true;
                if (getFruitAnimControl != null)
                {
                    StopCoroutine(getFruitAnimControl);
                }
                gameObject.GetComponent<FruitCodeType>().setFloatShow(false);
                gameObject.GetComponent<FruitCodeType>().setFruitShow(false);
                // Exceptions raised while starting the animation are caught and ignored.
                try
                {
                    getFruitAnimControl = StartCoroutine(showGetFruitAnimation(tag.needCoin));
                }
                catch (Exception)
                {

                }
            }
        }
    }
    private GameObject getGoodsSpr;
    Coroutine getFruitAnimControl;//获取农作物
    private IEnumerator showGetFruitAnimation(int coinNum)
    {
        GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playgetRewardAudio();
        gameObject.GetComponent<LandAnimation>().showPlayGetGoodsAnim(fruit_id,coinNum);
        yield return new WaitForSeconds(1.4f);
        gameObject.GetComponent<LandAnimation>().closePlayGetGoodsAnim();
        // Clears the guard, then refreshes both the land list and the order data.
        isPlayGetGoodsAnim = false;
        GameObject.Find("Form_land").GetComponent<FarmControl>().getLandList();
        GameObject.Find("OrderView").GetComponent<OrderControl>().getOrderData();
    }



    /// <summary>
    /// Type 1 flies a clock carrying the accelerator seconds. Any other type flies one with the
    /// cloud seconds, and only on an unripe plot. The clock is parented to this plot at local (0,
    /// 0, -20).
    /// </summary>
    public void showClockTime(int type) {
        if (type == 1) {
            //展示加速剂
            if (jiasujiTimeSecend > 0) {
                Vector3 v = new Vector3(0,0,-20);
                GameObject clock = Instantiate(flyClock,v,Quaternion.identity);
                clock.transform.SetParent(transform);
                clock.transform.localPosition = v;
                clock.GetComponent<Clock_Fly>().startMove(jiasujiTimeSecend);
            }
        }
        else
        {
            //展示保鲜剂
            if (tempLandStatus == 2)
            {
                if (cloudTimeSecend > 0)
                {
                    Vector3 v = new Vector3(0, 0, -20);
                    GameObject clock = Instantiate(flyClock, v, Quaternion.identity);
                    clock.transform.SetParent(transform);
                    clock.transform.localPosition = v;
                    clock.GetComponent<Clock_Fly>().startMove(cloudTimeSecend);
                }
            }
        }
    }
    #endregion
}
