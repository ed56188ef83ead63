/*
 * Runs the top title bar. It restores the saved music state on Awake and fetches home data from
 * the Android activity. On the next frame it writes money, coins, check-in count, packet
 * indicators and a cloud speed countdown. The callback only stores the result and sets a flag that
 * Update checks. Other components read its counters, such as the bottom packet count, and can
 * change the remaining cloud seconds through CloudSpeedTime while the countdown runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TitleControl : MonoBehaviour, GameListenerHelper.IHomeListener
{
    int acceleratorsNum;

    public int AcceleratordNum {
        get { return acceleratorsNum; }
        set { acceleratorsNum = value; }
    }

    public RawImage image;

    private int boxNum;

    public int getBoxNum {
        get { return boxNum; }
        set { boxNum = value; }
    }

    private int bottomRedPackNum;

    public int getBottomRedPackNum {
        get { return bottomRedPackNum; }
    }

    AndroidJavaObject mainActivity;

    public Text moneyNumTv;
    public Text coinNumTv;
    public Text subClockNumTv;
    public Text cloudSpeedTimeTv;
    public Image timeBg;
    public GameObject redPackNumOBJ;
    public GameObject redPackNumOBJOK;
    public Image musicOpenImg;
    public Image musicCloseImg;

    public GameObject musicPlayer;

    private string moneyValue;
    private string coinValue;
    private string subClockValue;

    bool isLoadSuccess = false;

    int coinTime = 0;
    HomeInfoEntity tempHomeInfo;
    Coroutine timeControl;

    void Awake()
    {
        AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        mainActivity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        
        // Applies and saves the stored setting again, so music starts on launch unless it was
        // turned off.
        onClickMusic(SaveData.GetIns().isOpenMusic());

    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isLoadSuccess){
            updateHomeData(tempHomeInfo);
            isLoadSuccess = false;
        }
    }

    public void onClickMusic(int isOpen) {
        // 0 plays and shows the open icon; any other value pauses and shows the closed icon. The
        // value is then saved for the next launch.
        if (isOpen == 0)
        {
            Debug.Log("打开音乐");
            musicPlayer.GetComponent<AudioSource>().Play();
            musicCloseImg.gameObject.SetActive(false);
            musicOpenImg.gameObject.SetActive(true);
        }
        else {
            Debug.Log("关闭音乐");
            musicPlayer.GetComponent<AudioSource>().Pause();
            musicCloseImg.gameObject.SetActive(true);
            musicOpenImg.gameObject.SetActive(false);
        }

        SaveData.GetIns().setMusicTag(isOpen);

    }

    public void getHomeInfo() {
        try
        {
            // The reply comes back in onHomeResult or onError.
            mainActivity.Call("getHomeInfo", new GameListenerHelper.ICallBackListener(this));
        }
        catch (Exception e)
        {
            Debug.Log("getTitleData ERROR" + e.Message);
        }
    }

    public void onHomeResult(HomeInfoEntity home)
    {
        // Only stores and flags; updateHomeData runs in Update on the next frame.
        tempHomeInfo = home;
        isLoadSuccess = true;
        
    }

    private void updateHomeData(HomeInfoEntity home) {

        // This count is what RedPackNum shows; the two indicator objects toggle so exactly one is
        // active.
        bottomRedPackNum = home.plantBoxNum;
        if (home.plantBoxNum > 0)
        {
            redPackNumOBJ.SetActive(true);
            redPackNumOBJOK.SetActive(false);
        }
        else
        {
            redPackNumOBJ.SetActive(false);
            redPackNumOBJOK.SetActive(true);
        }
        Debug.Log("首页加速剂次数" + home.acceleratorsNum);
        acceleratorsNum = home.acceleratorsNum;
        boxNum = home.boxNum;
        Debug.Log("coin_num" + home.coins);
        coinValue = home.coins + "";
        Debug.Log("moneyNum" + home.cents);
        // Cents become a decimal string, e.g. 1234 gives 12.34 and 100 gives 1.
        moneyValue = (home.cents / 100f) + "";
        Debug.Log("subClockNum" + home.subClockNum);
        // Zero or fewer remaining check-ins shows a done label instead of the number.
        if (home.subClockNum <= 0)
        {
            subClockValue = "已打卡";
        }
        else
        {
            subClockValue = home.subClockNum + "";
        }
        coinNumTv.text = coinValue;
        moneyNumTv.text = moneyValue;
        subClockNumTv.text = subClockValue;
        Debug.Log("cloudNum" + home.cloudNum);
        GameObject dialogGame = GameObject.Find("dialog");
        dialogGame.GetComponent<DialogControl>().CloudSpeedNum = home.cloudNum;
        // Restarts the cloud timer from the server's remaining seconds.
        onCloudSecondResult(home.cloudSecond);

        if (null != home.imgUrl)
        {
            // Falls back to a RawImage on this object when none was assigned.
            if (null == image) image = GetComponent<RawImage>();
            try
            {
                // Adds a LoadImageHelper component to this object on each call and has it load the
                // url into the image.
                gameObject.AddComponent<LoadImageHelper>().LoadImage(image, home.imgUrl);
            }
            catch
            {
                Debug.Log("LoadImage ERROR");
            }
        }
    }

    public void onCloudSecondResult(int cloudSecondNum)
    {
        // Stops a running countdown so a new value never runs alongside an old coroutine.
        if (timeControl != null)
            StopCoroutine(timeControl);
        coinTime = cloudSecondNum;
        if (cloudSecondNum > 0)
        {

            cloudSpeedTimeTv.text = UnityUtil.getCountdown(coinTime);
            timeBg.gameObject.SetActive(true);
            timeControl = StartCoroutine(timeConteller());
        }
        else
        {
            timeBg.gameObject.SetActive(false);
        }
    }

    public int CloudSpeedTime {
        get { return coinTime; }
        set { coinTime = value; }
    }
    IEnumerator timeConteller() {
        // Ticks once per real second, reading coinTime each time so CloudSpeedTime changes take
        // effect. Starting from 3, the text goes 2, 1, 0. On the tick after reaching 0, the
        // background hides and the coroutine stops itself.
        while (coinTime >= 0)
        {
            yield return new WaitForSecondsRealtime(1);
            if (coinTime <= 0)
            {
                timeBg.gameObject.SetActive(false);
                StopCoroutine(timeControl);
            }
            else
            {
                coinTime--;
            }
            cloudSpeedTimeTv.text = UnityUtil.getCountdown(coinTime);
            
        }
    }

    public void onError(string message)
    {
        // On failure the texts show zero values instead of keeping old ones.
        moneyNumTv.text = "0元";
        coinNumTv.text = "0";
        subClockNumTv.text = "0";
    }
}
