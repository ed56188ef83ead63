/*
 * Plays one-shot click, reward and water clips at this object's position; PlayClipAtPoint makes a
 * temporary audio source, so overlapping calls don't cut each other off.
 */
using UnityEngine;

public class MusicPlayerControl : MonoBehaviour
{
	public void playBtnAudio()
	{
		// Clips play only when SaveData's isOpenMusic returns 0.
		if (SaveData.GetIns().isOpenMusic() == 0)
		{
			AudioSource.PlayClipAtPoint(this.btnClickAudio, base.transform.position);
		}
	}

	public void playgetRewardAudio()
	{
		if (SaveData.GetIns().isOpenMusic() == 0)
		{
			AudioSource.PlayClipAtPoint(this.btnRewardAudio, base.transform.position);
		}
	}

	public void playColudWaterAudio()
	{
		if (SaveData.GetIns().isOpenMusic() == 0)
		{
			AudioSource.PlayClipAtPoint(this.waterAudio, base.transform.position);
		}
	}

	public AudioClip btnClickAudio;

	public AudioClip btnRewardAudio;

	public AudioClip waterAudio;
}
