/*
 * Bridges Unity UI events to the Android activity and runs the flying box loop. Each onClick
 * handler plays the click sound from Music_Background's MusicPlayerControl, then calls one named
 * Java method on mainActivity, logging any exception instead of rethrowing it. The box loop runs
 * playFly, then flyBox, then stopflyBox, which uses Invoke to schedule playFly again; flyPlay
 * holds the running coroutine so stopflyBox can cancel it.
 */
using System;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class UnityToAndroid : MonoBehaviour
{
	/// <summary>
	/// Every Java call in this class goes through mainActivity, so it has to be fetched here before
	/// any handler runs.
	/// </summary>
	private void Awake()
	{
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.mainActivity = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
	}

	private void Start()
	{
		// The screen stays on for as long as the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		this.guideOverPlayPlyBox();
	}

	public void guideOverPlayPlyBox()
	{
		// The loop starts only once the isFirstPlant pref is nonzero (default 0), three seconds
		// after this check; while it is 0, nothing is scheduled here.
		if (PlayerPrefs.GetInt("isFirstPlant", 0) != 0)
		{
			base.Invoke("playFly", 3f);
		}
	}

	public void onclickHeadImg()
	{
		// The sound lookup is inside the try, so a missing Music_Background object is logged and
		// the Java call is skipped instead of throwing.
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			this.mainActivity.Call("onclickHead", new object[0]);
		}
		catch (Exception ex)
		{
			Debug.Log("onclickHeadImg ERROR" + ex.Message);
		}
	}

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

	public void onClickWithDraw(int type)
	{
		try
		{
			GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
			// type is passed through as the Java method's single int argument.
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

	public void onClickCashExchange()
	{
		// This call sits outside the try, so if it throws, the exception escapes and neither the
		// sound nor cashExchange runs.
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

	public void openFlyBox()
	{
		GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
		// Stopping the box also queues the next flight in 3 seconds before the box dialog is
		// shown.
		this.stopflyBox();
		GameObject.Find("dialog").GetComponent<DialogControl>().showGetBox();
	}

	public void onclickAdFlyBox()
	{
		GameObject.Find("Music_Background").GetComponent<MusicPlayerControl>().playBtnAudio();
		// getBoxNum above zero closes the dialog, logs the event and sends adFlyBox; at zero, only
		// the toast is shown.
		if (GameObject.Find("TitleView").GetComponent<TitleControl>().getBoxNum > 0)
		{
			GameObject.Find("dialog").GetComponent<DialogControl>().closeGetBox();
			try
			{
				this.onEventUtil("click_flyBox_video_btn", "飞行宝箱视频");
				this.mainActivity.Call("adFlyBox", new object[0]);
			}
			catch (Exception ex)
			{
				Debug.Log("onFlyBox ERROR" + ex.Message);
			}
			return;
		}
		ToastUtil.showAsToast("今日次数已用完，明天再来吧～", null);
	}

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

	private void playFly()
	{
		// Keeping the handle in flyPlay lets stopflyBox cancel this run early, for example from
		// openFlyBox.
		this.flyPlay = base.StartCoroutine(this.flyBox());
	}

	public IEnumerator flyBox()
	{
		Animator animator = GameObject.Find("fly_box").GetComponent<Animator>();
		if (animator != null)
		{
			animator.Play(this.startFlyBoxAnimation.name);
		}
		// The coroutine waits the start clip's full length before switching to the stop clip; with
		// a 2-second clip and the 3-second Invoke, a flight begins every 5 seconds.
		yield return new WaitForSeconds(this.startFlyBoxAnimation.length);
		this.stopflyBox();
		yield break;
	}

	public void stopflyBox()
	{
		// flyPlay is null until the first playFly, so an earlier call only plays the stop clip and
		// schedules a flight.
		if (this.flyPlay != null)
		{
			base.StopCoroutine(this.flyPlay);
		}
		Animator animator = GameObject.Find("fly_box").GetComponent<Animator>();
		if (animator != null)
		{
			animator.Play(this.stopFlyBoxAnimation.name);
		}
		// Rescheduling here is what makes the flight repeat; both the coroutine's own end and
		// openFlyBox reach this line.
		base.Invoke("playFly", 3f);
	}

	public void onEventUtil(string key, string value)
	{
		try
		{
			// key and value go to the Java GameEvent method as two string arguments, in that
			// order.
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

	private AndroidJavaObject mainActivity;

	public AnimationClip startFlyBoxAnimation;

	public AnimationClip stopFlyBoxAnimation;

	private Coroutine flyPlay;
}
