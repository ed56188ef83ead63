// Token: 0x0200003D RID: 61
public class ResourcesUtil
{
	/// <summary>
	/// Created by the first getRes call; every caller then shares this one instance.
	/// </summary>
	private static ResourcesUtil instance;

	// Token: 0x06000152 RID: 338 RVA: 0x0000ECB7 File Offset: 0x0000CEB7
	public static ResourcesUtil getRes()
	{
		if (ResourcesUtil.instance == null)
		{
			ResourcesUtil.instance = new ResourcesUtil();
		}
		return ResourcesUtil.instance;
	}

	// Token: 0x06000153 RID: 339 RVA: 0x0000ECCB File Offset: 0x0000CECB
	public string getFruitRes(int index)
	{
		// Takes a 0-based index into the same nine-crop order as goodsName (0 = 白菜 … 8 = 草莓).
		// Callers holding a 1-based crop id must subtract 1. There is no bounds check, so an index
		// outside 0..8 throws. The path is relative to a Resources folder, without extension.
		return this.fruitPath[index];
	}

	// Token: 0x06000154 RID: 340 RVA: 0x0000ECD4 File Offset: 0x0000CED4
	public string getSeedRes(int index)
	{
		return this.fruit_SeedPath[index];
	}

	// Token: 0x06000155 RID: 341 RVA: 0x0000ECDD File Offset: 0x0000CEDD
	public string getUnLandRes(int index)
	{
		return this.unLockLandPath[index];
	}

	// Token: 0x06000156 RID: 342 RVA: 0x0000ECE6 File Offset: 0x0000CEE6
	public string getName(int index)
	{
		return this.goodsName[index];
	}

	// Token: 0x06000157 RID: 343 RVA: 0x0000ECEF File Offset: 0x0000CEEF
	public string getLandRes(int index)
	{
		// An index past the end wraps to 0. For example, 5 gives "Land/landGreed". A negative
		// index is not caught and still throws.
		if (index >= this.landPath.Length)
		{
			index = 0;
		}
		return this.landPath[index];
	}

	// Token: 0x06000158 RID: 344 RVA: 0x0000ED08 File Offset: 0x0000CF08
	public string getChengshuRes(int index)
	{
		// Same clamping as getLandRes: 9 or more gives the 白菜 entry at index 0.
		if (index >= this.fruit_ChengshuPath.Length)
		{
			index = 0;
		}
		return this.fruit_ChengshuPath[index];
	}

	// Token: 0x06000159 RID: 345 RVA: 0x0000ED21 File Offset: 0x0000CF21
	public string getJiasujiRes()
	{
		// Returns the same path as getSeedRes(8).
		return "Seed/caomei_seed";
	}

	// Token: 0x0600015A RID: 346 RVA: 0x0000ED28 File Offset: 0x0000CF28
	public string getCoinRes()
	{
		return "Seed/BigCoin";
	}

	// Token: 0x040000A5 RID: 165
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

	// Token: 0x040000A6 RID: 166
	private string[] fruitPath = new string[]
	{
		"LandFruit/baicai_fruit",
		"LandFruit/fanqiei_fruit",
		"LandFruit/nangua_fruit",
		"LandFruit/luobo_fruit",
		"LandFruit/yumi_fruit",
		"LandFruit/qiezi_fruit",
		"LandFruit/xigua_fruit",
		"LandFruit/putao_fruit",
		"LandFruit/caomei_fruit"
	};

	// Token: 0x040000A7 RID: 167
	private string[] unLockLandPath = new string[]
	{
		"JieSuoLand/baicai_land",
		"JieSuoLand/fanqie_land",
		"JieSuoLand/nangua_land",
		"JieSuoLand/luobo_land",
		"JieSuoLand/yumi_land",
		"JieSuoLand/qie_zi_land",
		"JieSuoLand/xigua_land",
		"JieSuoLand/putao_land",
		"JieSuoLand/caomei_land"
	};

	// Token: 0x040000A8 RID: 168
	private string[] fruit_ChengshuPath = new string[]
	{
		"Chengshu/baicai_chengshu",
		"Chengshu/xihongshi_chengshu",
		"Chengshu/nangua_chengshu",
		"Chengshu/luobo_chengshu",
		"Chengshu/yumi_chengshu",
		"Chengshu/qiezi_chengshu",
		"Chengshu/xigua_chengshu",
		"Chengshu/putao_chengshu",
		"Chengshu/caomei_chengshu"
	};

	// Token: 0x040000A9 RID: 169
	private string[] fruit_SeedPath = new string[]
	{
		"Seed/baicai_seed",
		"Seed/fanqie_seed",
		"Seed/nangua_seed",
		"Seed/luobo_seed",
		"Seed/yumi_seed",
		"Seed/qiezi_seed",
		"Seed/xigua_seed",
		"Seed/putao_seed",
		"Seed/caomei_seed"
	};

	// Token: 0x040000AA RID: 170
	private string[] landPath = new string[]
	{
		"Land/landGreed",
		"Land/landUnLand",
		"Land/landYellow"
	};
}
