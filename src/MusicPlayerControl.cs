using UnityEngine;

// Token: 0x0200003A RID: 58
public class MusicPlayerControl : MonoBehaviour
{
	// Token: 0x06000146 RID: 326 RVA: 0x0000E9D6 File Offset: 0x0000CBD6
	public void playBtnAudio()
	{
		// A return of 0 from isOpenMusic means sound is on; any other value silences all three
		// effects. PlayClipAtPoint plays each clip from a temporary source at this object's
		// position.
		if (SaveData.GetIns().isOpenMusic() == 0)
		{
			AudioSource.PlayClipAtPoint(this.btnClickAudio, base.transform.position);
		}
	}

	// Token: 0x06000147 RID: 327 RVA: 0x0000E9F7 File Offset: 0x0000CBF7
	public void playgetRewardAudio()
	{
		if (SaveData.GetIns().isOpenMusic() == 0)
		{
			AudioSource.PlayClipAtPoint(this.btnRewardAudio, base.transform.position);
		}
	}

	// Token: 0x06000148 RID: 328 RVA: 0x0000EA18 File Offset: 0x0000CC18
	public void playColudWaterAudio()
	{
		if (SaveData.GetIns().isOpenMusic() == 0)
		{
			AudioSource.PlayClipAtPoint(this.waterAudio, base.transform.position);
		}
	}

	// Token: 0x0400009E RID: 158
	public AudioClip btnClickAudio;

	// Token: 0x0400009F RID: 159
	public AudioClip btnRewardAudio;

	// Token: 0x040000A0 RID: 160
	public AudioClip waterAudio;
}
