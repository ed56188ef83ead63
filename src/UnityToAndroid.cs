using System;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

// Token: 0x02000019 RID: 25
public class UnityToAndroid : MonoBehaviour
{
	// Token: 0x06000095 RID: 149 RVA: 0x00008E70 File Offset: 0x00007070
	private void Awake()
	{
		// Every handler below reaches the host app through mainActivity, so this lookup must run
		// before any button can be clicked. If it fails, each later Call throws; the handlers that
		// wrap Call in a try only log the error.
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.mainActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
	}

	// Token: 0x06000096 RID: 150 RVA: 0x00008E9B File Offset: 0x0000709B
	private void Start()
	{
		// -1 is SleepTimeout.NeverSleep, so the screen stays on for as long as the game runs.
		Screen.sleepTimeout = -1;
		this.guideOverPlayPlyBox();
	}

	// Token: 0x06000097 RID: 151 RVA: 0x00008EAE File Offset: 0x000070AE
	public void guideOverPlayPlyBox()
	{
		// The flying chest starts cycling only after "isFirstPlant" has been stored as nonzero.
		// The first flight comes 3 s after Start.
		if (PlayerPrefs.GetInt("isFirstPlant", 0) != 0)
		{
			base.Invoke("playFly", 3f);
		}
	}

	// Token: 0x06000098 RID: 152 RVA: 0x00008ECC File Offset: 0x000070CC
	public void onclickHeadImg()
	{
		try
		{
			// The click sound plays before the host call. If "Music_Background" is missing, the
			// exception skips the host call as well and is only logged. The other handlers follow
			// the same pattern.
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("onclickHead", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onclickHeadImg ERROR" + ex.Message);
		}
	}

	// Token: 0x06000099 RID: 153 RVA: 0x00008F30 File Offset: 0x00007130
	public void onClickGotoXiaoMan()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("gotoXiaoManActivity", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("gotoXiaoManActivity ERROR" + ex.Message);
		}
	}

	// Token: 0x0600009A RID: 154 RVA: 0x00008F94 File Offset: 0x00007194
	public void onClickWithDraw(int type)
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			// type is passed to the host unchanged as the only argument.
			this.mainActivity.Call("gotoWithdrawPage", new object[]
			{
				type
			});
		}
		catch (Exception ex)
		{
			Debug.Log("onClickWithDraw ERROR" + ex.Message);
		}
	}

	// Token: 0x0600009B RID: 155 RVA: 0x00008FF8 File Offset: 0x000071F8
	public void onClickRanklist()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("ranklistClick", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickRanklist ERROR" + ex.Message);
		}
	}

	// Token: 0x0600009C RID: 156 RVA: 0x0000905C File Offset: 0x0000725C
	public void onClickEveryDayWelfare()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("oneveryDayWelfareClick", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickEveryDayWelfare ERROR" + ex.Message);
		}
	}

	// Token: 0x0600009D RID: 157 RVA: 0x000090C0 File Offset: 0x000072C0
	public void onClickClockInMakeMoney()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("clockInMakeMoney", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickClockInMakeMoney ERROR" + ex.Message);
		}
	}

	// Token: 0x0600009E RID: 158 RVA: 0x00009124 File Offset: 0x00007324
	public void onClickCashExchange()
	{
		// This runs outside the try, so a failure here stops the handler before the sound and the
		// host call.
		GameObject.Find("Form_land").GetComponent<FarmControl>().closeRuoYindao();
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("cashExchange", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickCashExchange ERROR" + ex.Message);
		}
	}

	// Token: 0x0600009F RID: 159 RVA: 0x000091A0 File Offset: 0x000073A0
	public void onClickShowOrderList()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("jumpOrderDialog", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickClockInMakeMoney ERROR" + ex.Message);
		}
	}

	// Token: 0x060000A0 RID: 160 RVA: 0x00009204 File Offset: 0x00007404
	public void onClickLuckyTurntable()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("luckyTurntable", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onLuckyTurntable ERROR" + ex.Message);
		}
	}

	// Token: 0x060000A1 RID: 161 RVA: 0x00009268 File Offset: 0x00007468
	public void onClickGetSpeedWater()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("getSpeedWater", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickGetSpeedWater ERROR" + ex.Message);
		}
	}

	// Token: 0x060000A2 RID: 162 RVA: 0x000092CC File Offset: 0x000074CC
	public void onClickGetCoin()
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("getCoin", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickGetCoin ERROR" + ex.Message);
		}
	}

	// Token: 0x060000A3 RID: 163 RVA: 0x00009330 File Offset: 0x00007530
	public void openFlyBox()
	{
		GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
		// stopflyBox also schedules the next flight 3 s later, so opening the chest restarts the
		// cycle.
		this.stopflyBox();
		GameObject.Find("dialog").GetComponent<DialogControl>().showGetBox();
	}

	// Token: 0x060000A4 RID: 164 RVA: 0x00009358 File Offset: 0x00007558
	public void onclickAdFlyBox()
	{
		GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
		// getBoxNum gates the reward video. At 0 or below, only the toast is shown and the host is
		// not called.
		if (GameObject.Find("TitleView").GetComponent<TitleControl>().getBoxNum > 0)
		{
			GameObject.Find("dialog").GetComponent<DialogControl>().closeGetBox();
			try
			{
				// onEventUtil catches its own errors, so a failed analytics call does not block
				// the ad request.
				this.onEventUtil("click_flyBox_video_btn", "飞行宝箱视频");
				this.mainActivity.Call("adFlyBox", new object[0]);
			}
			catch (Exception ex)
			{
				Debug.Log("onFlyBox ERROR" + ex.Message);
			}
			return;
		}
		MemoryCString.showAsToast("今日次数已用完，明天再来吧～", null);
	}

	// Token: 0x060000A5 RID: 165 RVA: 0x0000941A File Offset: 0x0000761A
	public void onClickAdRedPackPlan()
	{
		GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
		try
		{
			this.onEventUtil("click_caihongbao", "点击拆红包");
			this.mainActivity.Call("adRedPackPlan", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onClickAdRedPackPlan ERROR" + ex.Message);
		}
	}

	// Token: 0x060000A6 RID: 166 RVA: 0x00009466 File Offset: 0x00007666
	private void playFly()
	{
		// The handle is kept so stopflyBox can cancel a flight that is in progress.
		this.flyPlay = base.StartCoroutine(this.flyBox());
	}

	// Token: 0x060000A7 RID: 167 RVA: 0x0000947C File Offset: 0x0000767C
	public IEnumerator flyBox()
	{
		Animator component = GameObject.Find("fly_box").GetComponent<Animator>();
		if (component != null)
		{
			component.Play(this.startFlyBoxAnimation.name);
		}
		// Waits one clip length, then stops. stopflyBox queues playFly again, so the loop is: fly
		// for one clip, rest for 3 s, fly again.
		yield return new WaitForSeconds(this.startFlyBoxAnimation.length);
		this.stopflyBox();
		yield break;
	}

	// Token: 0x060000A8 RID: 168 RVA: 0x00009484 File Offset: 0x00007684
	public void stopflyBox()
	{
		// Cancelling first means a flight that is cut short does not call stopflyBox again when
		// its wait ends.
		if (this.flyPlay != null)
		{
			base.StopCoroutine(this.flyPlay);
		}
		Animator component = GameObject.Find("fly_box").GetComponent<Animator>();
		if (component != null)
		{
			component.Play(this.stopFlyBoxAnimation.name);
		}
		base.Invoke("playFly", 3f);
	}

	// Token: 0x060000A9 RID: 169 RVA: 0x000094E4 File Offset: 0x000076E4
	public void onEventUtil(string key, string value)
	{
		try
		{
			// Sends a key/label pair to the host. Errors are only logged, so callers never see an
			// exception from analytics.
			this.mainActivity.Call("GameEvent", new object[]
			{
				key,
				value
			});
		}
		catch (Exception ex)
		{
			Debug.Log("onEventUtil ERROR" + ex.Message);
		}
	}

	// Token: 0x04000037 RID: 55
	private AndroidJavaObject mainActivity;

	// Token: 0x04000038 RID: 56
	public AnimationClip startFlyBoxAnimation;

	// Token: 0x04000039 RID: 57
	public AnimationClip stopFlyBoxAnimation;

	// Token: 0x0400003A RID: 58
	private Coroutine flyPlay;
}
