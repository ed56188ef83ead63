/// <summary>
/// Getting the lazily created single instance through getRes maps a 0-based crop index to Resources
/// paths and a goodsName entry; the fruit, unlock-land, Chengshu, seed and name arrays hold nine
/// entries each in the same crop order, so one index selects the same crop in all of them.
/// getFruitRes, getSeedRes, getUnLandRes and getName index directly, so callers must keep the index
/// within 0 to 8. getLandRes and getChengshuRes fall back to index 0 once the index reaches the
/// array length; for example, getLandRes(5) returns landPath[0] because landPath has three entries.
/// Negative indexes are not clamped. getJiasujiRes and getCoinRes return fixed paths, and
/// getJiasujiRes's path equals the last seed path.
/// </summary>
public class ResourcesUtil
{
	private static ResourcesUtil instance;

	public static ResourcesUtil getRes()
	{
		if (ResourcesUtil.instance == null)
		{
			ResourcesUtil.instance = new ResourcesUtil();
		}
		return ResourcesUtil.instance;
	}

	public string getFruitRes(int index)
	{
		return this.fruitPath[index];
	}

	public string getSeedRes(int index)
	{
		return this.fruit_SeedPath[index];
	}

	public string getUnLandRes(int index)
	{
		return this.unLockLandPath[index];
	}

	public string getName(int index)
	{
		return this.goodsName[index];
	}

	public string getLandRes(int index)
	{
		if (index >= this.landPath.Length)
		{
			index = 0;
		}
		return this.landPath[index];
	}

	public string getChengshuRes(int index)
	{
		if (index >= this.fruit_ChengshuPath.Length)
		{
			index = 0;
		}
		return this.fruit_ChengshuPath[index];
	}

	public string getJiasujiRes()
	{
		return "Seed/caomei_seed";
	}

	public string getCoinRes()
	{
		return "Seed/BigCoin";
	}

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

	private string[] landPath = new string[]
	{
		"Land/landGreed",
		"Land/landUnLand",
		"Land/landYellow"
	};
}
