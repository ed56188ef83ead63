/*
 * Shows the sprite and unlock text for a crop. setSeedTypeData only stores a 1-based id and raises
 * isSuccess. The next Update applies it through setSeedType, which reads the sprite from ColorDic
 * (built in Awake) and the name from goodsName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UnLockShw : MonoBehaviour
{
	private void Awake()
	{
		this.ColorDic = new Dictionary<UnLockShw.SeedType, Sprite>();
		for (int i = 0; i < this.Sprites.Length; i++)
		{
			// The first entry for each seedType wins; duplicates are skipped so Add cannot throw.
			if (!this.ColorDic.ContainsKey(this.Sprites[i].seedType))
			{
				this.ColorDic.Add(this.Sprites[i].seedType, this.Sprites[i].seedsprite);
			}
		}
	}

	private void Update()
	{
		// Each stored id is applied once on the next frame and the flag is cleared; two calls in
		// one frame apply only the last id.
		if (this.isSuccess)
		{
			this.setSeedType(this.goodsId);
			this.isSuccess = false;
		}
	}

	public void setSeedTypeData(int id)
	{
		this.goodsId = id;
		this.isSuccess = true;
	}

	public void setSeedType(int id)
	{
		UnLockShw.SeedType seedType;
		// Ids 1 to 9 select the matching enum value; any other id falls back to BAI_CAI.
		switch (id)
		{
		case 1:
			seedType = UnLockShw.SeedType.BAI_CAI;
			break;
		case 2:
			seedType = UnLockShw.SeedType.FAN_QIE;
			break;
		case 3:
			seedType = UnLockShw.SeedType.NAN_GUA;
			break;
		case 4:
			seedType = UnLockShw.SeedType.LUO_BO;
			break;
		case 5:
			seedType = UnLockShw.SeedType.YU_MI;
			break;
		case 6:
			seedType = UnLockShw.SeedType.QIE_ZI;
			break;
		case 7:
			seedType = UnLockShw.SeedType.XI_GUA;
			break;
		case 8:
			seedType = UnLockShw.SeedType.PU_TAO;
			break;
		case 9:
			seedType = UnLockShw.SeedType.CAO_MEI;
			break;
		default:
			seedType = UnLockShw.SeedType.BAI_CAI;
			break;
		}
		this.Spriteflower = seedType;
		if (this.ColorDic.ContainsKey(seedType))
		{
			this.spriteCompent.sprite = this.ColorDic[seedType];
			// goodsName[id - 1] lines up with the sprite for ids 1 to 9; for example, id 3 gives
			// NAN_GUA's sprite and goodsName[2].
			this.unLockDesc.text = "恭喜解锁" + this.goodsName[id - 1];
		}
	}

	public UnLockShw.SeedSprite[] Sprites;

	public Dictionary<UnLockShw.SeedType, Sprite> ColorDic;

	public UnLockShw.SeedType Spriteflower;

	public SpriteRenderer spriteCompent;

	public Text unLockDesc;

	public int goodsId;

	public bool isSuccess;

	private string[] goodsName = new string[]
	{
		"白菜",
		"番茄",
		"南瓜",
		"萝卜",
		"玉米",
		"茄子",
		"西瓜",
		"葡萄",
		"草莓"
	};

	public enum SeedType
	{
		BAI_CAI,
		FAN_QIE,
		NAN_GUA,
		LUO_BO,
		YU_MI,
		QIE_ZI,
		XI_GUA,
		PU_TAO,
		CAO_MEI
	}

	[Serializable]
	public struct SeedSprite
	{
		public UnLockShw.SeedType seedType;

		public Sprite seedsprite;
	}
}
