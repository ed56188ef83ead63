using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200002F RID: 47
public class WareItem : MonoBehaviour
{
	// Token: 0x06000101 RID: 257 RVA: 0x0000C774 File Offset: 0x0000A974
	private void Awake()
	{
		// Same lookup as UnLockShw: the first entry wins for a duplicated type, and an unlisted
		// type leaves the sprite unchanged.
		this.ColorDic = new Dictionary<WareItem.SeedType, Sprite>();
		for (int i = 0; i < this.Sprites.Length; i++)
		{
			if (!this.ColorDic.ContainsKey(this.Sprites[i].seedType))
			{
				this.ColorDic.Add(this.Sprites[i].seedType, this.Sprites[i].seedsprite);
			}
		}
	}

	// Token: 0x06000102 RID: 258 RVA: 0x0000C7E4 File Offset: 0x0000A9E4
	public void setSeedType(int id)
	{
		WareItem.SeedType seedType;
		// Crop ids are 1-based (1..9). Any other id shows BAI_CAI.
		switch (id)
		{
		case 1:
			seedType = WareItem.SeedType.BAI_CAI;
			break;
		case 2:
			seedType = WareItem.SeedType.FAN_QIE;
			break;
		case 3:
			seedType = WareItem.SeedType.NAN_GUA;
			break;
		case 4:
			seedType = WareItem.SeedType.LUO_BO;
			break;
		case 5:
			seedType = WareItem.SeedType.YU_MI;
			break;
		case 6:
			seedType = WareItem.SeedType.QIE_ZI;
			break;
		case 7:
			seedType = WareItem.SeedType.XI_GUA;
			break;
		case 8:
			seedType = WareItem.SeedType.PU_TAO;
			break;
		case 9:
			seedType = WareItem.SeedType.CAO_MEI;
			break;
		default:
			seedType = WareItem.SeedType.BAI_CAI;
			break;
		}
		this.Spriteflower = seedType;
		if (this.ColorDic.ContainsKey(seedType))
		{
			this.spriteCompent.sprite = this.ColorDic[seedType];
		}
	}

	// Token: 0x06000103 RID: 259 RVA: 0x0000C860 File Offset: 0x0000AA60
	public void setFruitType(int id)
	{
		WareItem.SeedType seedType;
		// Harvested crops use the LAND_ sprites from the same dictionary. The id map matches
		// setSeedType, and the fallback is LAND_BAI_CAI.
		switch (id)
		{
		case 1:
			seedType = WareItem.SeedType.LAND_BAI_CAI;
			break;
		case 2:
			seedType = WareItem.SeedType.LAND_FAN_QIE;
			break;
		case 3:
			seedType = WareItem.SeedType.LAND_NAN_GUA;
			break;
		case 4:
			seedType = WareItem.SeedType.LAND_LUO_BO;
			break;
		case 5:
			seedType = WareItem.SeedType.LAND_YU_MI;
			break;
		case 6:
			seedType = WareItem.SeedType.LAND_QIE_ZI;
			break;
		case 7:
			seedType = WareItem.SeedType.LAND_XI_GUA;
			break;
		case 8:
			seedType = WareItem.SeedType.LAND_PU_TAO;
			break;
		case 9:
			seedType = WareItem.SeedType.LAND_CAO_MEI;
			break;
		default:
			seedType = WareItem.SeedType.LAND_BAI_CAI;
			break;
		}
		this.Spriteflower = seedType;
		if (this.ColorDic.ContainsKey(seedType))
		{
			this.spriteCompent.sprite = this.ColorDic[seedType];
		}
	}

	// Token: 0x06000104 RID: 260 RVA: 0x0000C8DC File Offset: 0x0000AADC
	public void setJsjType(int id)
	{
		// id is ignored; this always shows the JIA_SU_JI sprite.
		WareItem.SeedType seedType = WareItem.SeedType.JIA_SU_JI;
		this.Spriteflower = seedType;
		if (this.ColorDic.ContainsKey(seedType))
		{
			this.spriteCompent.sprite = this.ColorDic[seedType];
		}
	}

	// Token: 0x06000105 RID: 261 RVA: 0x0000C918 File Offset: 0x0000AB18
	public void setWareNum(int num)
	{
		// setWareNum and setGoodsNum both write wareNumTv; the later call wins.
		this.wareNumTv.text = num.ToString();
	}

	// Token: 0x06000106 RID: 262 RVA: 0x0000C92B File Offset: 0x0000AB2B
	public void setGoodsNum(string nums)
	{
		this.wareNumTv.text = nums;
	}

	// Token: 0x06000107 RID: 263 RVA: 0x0000C939 File Offset: 0x0000AB39
	public void setGoodsData(int coinNum)
	{
		// The goods count always reads "1"; only the coin amount varies.
		this.getGoodsNum.text = 1.ToString();
		this.getCoinNum.text = coinNum.ToString();
	}

	// Token: 0x04000080 RID: 128
	public WareItem.SeedSprite[] Sprites;

	// Token: 0x04000081 RID: 129
	public Dictionary<WareItem.SeedType, Sprite> ColorDic;

	// Token: 0x04000082 RID: 130
	public WareItem.SeedType Spriteflower;

	// Token: 0x04000083 RID: 131
	public SpriteRenderer spriteCompent;

	// Token: 0x04000084 RID: 132
	public Text wareNumTv;

	// Token: 0x04000085 RID: 133
	public Text getGoodsNum;

	// Token: 0x04000086 RID: 134
	public Text getCoinNum;

	// Token: 0x02000030 RID: 48
	public enum SeedType
	{
		// Token: 0x04000088 RID: 136
		BAI_CAI,
		// Token: 0x04000089 RID: 137
		FAN_QIE,
		// Token: 0x0400008A RID: 138
		NAN_GUA,
		// Token: 0x0400008B RID: 139
		LUO_BO,
		// Token: 0x0400008C RID: 140
		YU_MI,
		// Token: 0x0400008D RID: 141
		QIE_ZI,
		// Token: 0x0400008E RID: 142
		XI_GUA,
		// Token: 0x0400008F RID: 143
		PU_TAO,
		// Token: 0x04000090 RID: 144
		CAO_MEI,
		// Token: 0x04000091 RID: 145
		LAND_BAI_CAI,
		// Token: 0x04000092 RID: 146
		LAND_FAN_QIE,
		// Token: 0x04000093 RID: 147
		LAND_NAN_GUA,
		// Token: 0x04000094 RID: 148
		LAND_LUO_BO,
		// Token: 0x04000095 RID: 149
		LAND_YU_MI,
		// Token: 0x04000096 RID: 150
		LAND_QIE_ZI,
		// Token: 0x04000097 RID: 151
		LAND_XI_GUA,
		// Token: 0x04000098 RID: 152
		LAND_PU_TAO,
		// Token: 0x04000099 RID: 153
		LAND_CAO_MEI,
		// Token: 0x0400009A RID: 154
		JIA_SU_JI
	}

	// Token: 0x02000031 RID: 49
	[Serializable]
	public struct SeedSprite
	{
		// Token: 0x0400009B RID: 155
		public WareItem.SeedType seedType;

		// Token: 0x0400009C RID: 156
		public Sprite seedsprite;
	}
}
