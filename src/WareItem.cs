/*
 * Shows an item sprite plus count and coin texts in a warehouse entry. Awake turns the
 * inspector-set Sprites array into ColorDic. Each set...Type method picks a SeedType and, if
 * ColorDic holds a sprite for it, puts that sprite on spriteCompent. Awake must run before these
 * methods, because they read ColorDic. The remaining setters only write text fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WareItem : MonoBehaviour
{
	private void Awake()
	{
		this.ColorDic = new Dictionary<WareItem.SeedType, Sprite>();
		for (int i = 0; i < this.Sprites.Length; i++)
		{
			// The first entry for each seedType is kept; a later duplicate is skipped so Add
			// cannot throw.
			if (!this.ColorDic.ContainsKey(this.Sprites[i].seedType))
			{
				this.ColorDic.Add(this.Sprites[i].seedType, this.Sprites[i].seedsprite);
			}
		}
	}

	public void setSeedType(int id)
	{
		WareItem.SeedType seedType;
		// Ids 1 to 9 map in order to the nine plain seed values, so id 3 gives NAN_GUA; any other
		// id, including 0, falls back to BAI_CAI.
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
		// Spriteflower records the chosen type even when no sprite is registered; in that case the
		// displayed sprite stays as it was.
		this.Spriteflower = seedType;
		if (this.ColorDic.ContainsKey(seedType))
		{
			this.spriteCompent.sprite = this.ColorDic[seedType];
		}
	}

	public void setFruitType(int id)
	{
		WareItem.SeedType seedType;
		// This uses the same 1-to-9 mapping as setSeedType, but onto the LAND_ values;
		// out-of-range ids give LAND_BAI_CAI.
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

	public void setJsjType(int id)
	{
		// The id argument is ignored; this always picks JIA_SU_JI.
		WareItem.SeedType seedType = WareItem.SeedType.JIA_SU_JI;
		this.Spriteflower = seedType;
		if (this.ColorDic.ContainsKey(seedType))
		{
			this.spriteCompent.sprite = this.ColorDic[seedType];
		}
	}

	public void setWareNum(int num)
	{
		this.wareNumTv.text = num.ToString();
	}

	/// <summary>
	/// This writes the same wareNumTv as setWareNum, but takes preformatted text.
	/// </summary>
	public void setGoodsNum(string nums)
	{
		this.wareNumTv.text = nums;
	}

	public void setGoodsData(int coinNum)
	{
		// The goods count shown is always 1; only the coin amount comes from the argument.
		this.getGoodsNum.text = 1.ToString();
		this.getCoinNum.text = coinNum.ToString();
	}

	public WareItem.SeedSprite[] Sprites;

	public Dictionary<WareItem.SeedType, Sprite> ColorDic;

	public WareItem.SeedType Spriteflower;

	public SpriteRenderer spriteCompent;

	public Text wareNumTv;

	public Text getGoodsNum;

	public Text getCoinNum;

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
		CAO_MEI,
		LAND_BAI_CAI,
		LAND_FAN_QIE,
		LAND_NAN_GUA,
		LAND_LUO_BO,
		LAND_YU_MI,
		LAND_QIE_ZI,
		LAND_XI_GUA,
		LAND_PU_TAO,
		LAND_CAO_MEI,
		JIA_SU_JI
	}

	[Serializable]
	public struct SeedSprite
	{
		public WareItem.SeedType seedType;

		public Sprite seedsprite;
	}
}
