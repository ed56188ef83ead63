using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200002B RID: 43
public class UnLockShw : MonoBehaviour
{
	// Token: 0x060000FA RID: 250 RVA: 0x0000C5E4 File Offset: 0x0000A7E4
	private void Awake()
	{
		// Builds the lookup from the inspector list. For a duplicated seedType, the first entry
		// wins. A type with no entry is left out, and setSeedType then changes neither the sprite
		// nor the text.
		this.ColorDic = new Dictionary<UnLockShw.SeedType, Sprite>();
		for (int i = 0; i < this.Sprites.Length; i++)
		{
			if (!this.ColorDic.ContainsKey(this.Sprites[i].seedType))
			{
				this.ColorDic.Add(this.Sprites[i].seedType, this.Sprites[i].seedsprite);
			}
		}
	}

	// Token: 0x060000FB RID: 251 RVA: 0x0000C654 File Offset: 0x0000A854
	private void Update()
	{
		// setSeedTypeData only records the id. The sprite and text are updated here on the next
		// frame.
		if (this.isSuccess)
		{
			this.setSeedType(this.goodsId);
			this.isSuccess = false;
		}
	}

	// Token: 0x060000FC RID: 252 RVA: 0x0000C672 File Offset: 0x0000A872
	public void setSeedTypeData(int id)
	{
		this.goodsId = id;
		this.isSuccess = true;
	}

	// Token: 0x060000FD RID: 253 RVA: 0x0000C684 File Offset: 0x0000A884
	public void setSeedType(int id)
	{
		UnLockShw.SeedType seedType;
		// Ids are 1-based: 1..9 map to enum values 0..8, and any other id falls back to BAI_CAI.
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
			// This indexes by the raw id, so it needs id in 1..9 even though the switch accepts
			// any value. For example, id 3 gives goodsName[2] = "南瓜".
			this.unLockDesc.text = "恭喜解锁" + this.goodsName[id - 1];
		}
	}

	// Token: 0x0400006B RID: 107
	public UnLockShw.SeedSprite[] Sprites;

	// Token: 0x0400006C RID: 108
	public Dictionary<UnLockShw.SeedType, Sprite> ColorDic;

	// Token: 0x0400006D RID: 109
	public UnLockShw.SeedType Spriteflower;

	// Token: 0x0400006E RID: 110
	public SpriteRenderer spriteCompent;

	// Token: 0x0400006F RID: 111
	public Text unLockDesc;

	// Token: 0x04000070 RID: 112
	public int goodsId;

	// Token: 0x04000071 RID: 113
	public bool isSuccess;

	// Token: 0x04000072 RID: 114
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

	// Token: 0x0200002C RID: 44
	public enum SeedType
	{
		// Token: 0x04000074 RID: 116
		BAI_CAI,
		// Token: 0x04000075 RID: 117
		FAN_QIE,
		// Token: 0x04000076 RID: 118
		NAN_GUA,
		// Token: 0x04000077 RID: 119
		LUO_BO,
		// Token: 0x04000078 RID: 120
		YU_MI,
		// Token: 0x04000079 RID: 121
		QIE_ZI,
		// Token: 0x0400007A RID: 122
		XI_GUA,
		// Token: 0x0400007B RID: 123
		PU_TAO,
		// Token: 0x0400007C RID: 124
		CAO_MEI
	}

	// Token: 0x0200002D RID: 45
	[Serializable]
	public struct SeedSprite
	{
		// Token: 0x0400007D RID: 125
		public UnLockShw.SeedType seedType;

		// Token: 0x0400007E RID: 126
		public Sprite seedsprite;
	}
}
