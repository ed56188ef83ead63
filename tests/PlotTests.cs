/*
 * Checks how each land status from getListLand sets what a plot shows. It also checks what a plot
 * tap does with the host's answers to unlock, harvest, accelerator, seed, video and cloud speed-up
 * calls. Many tests re-answer a call and tap again, so each tap sees the latest answer. Counts of
 * getListLand, getHomeInfo and getOrderData taken before a tap show whether that tap led to a
 * reload. Engine.Run advances time to the end of animations and countdowns.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlotTests : FarmTest
{
    private static Image ImageOf(string path)
    {
        return Find(path).GetComponent<Image>();
    }

    [Fact]
    public void LandControllersFollowTheStatus()
    {
        StartFarm();
        // Growing plot 2 shows its fruit at alpha 255 and floats a seed sprite; ripe plot 1 floats
        // the coin, and unplanted plot 3 another seed.
        Assert.Equal("LandFruit/fanqiei_fruit", ImageOf("land2/fruitType").overrideSprite.name);
        Assert.Equal(255, ImageOf("land2/fruitType").color.a);
        Assert.Equal("Seed/caomei_seed", ImageOf("land2/floatCodeObj(Clone)/floatImg").overrideSprite.name);
        Assert.Equal("Seed/BigCoin", ImageOf("land1/floatCodeObj(Clone)/floatImg").overrideSprite.name);
        Assert.Equal("Seed/nangua_seed", ImageOf("land3/floatCodeObj(Clone)/floatImg").overrideSprite.name);
        // Locked plot 5 hides its fruit and gets no float.
        Assert.Equal(0, ImageOf("land5/fruitType").color.a);
        Assert.Null(Find("land5/floatCodeObj(Clone)"));

        Assert.True(Shown("land2/yellowLand") && Shown("land2/pipe_fruit") && Shown("land2/waterView"));
        Assert.True(Shown("land1/coinView") && !Shown("land1/greenLand"));
        Assert.True(Shown("land3/unPlantLand") && !Shown("land3/pipe_fruit"));
        Assert.Equal("NAN_GUA", SpriteOf("land3/spriteCompent").sprite.name);
        Assert.True(Shown("land5/paiziView") && Shown("land5/greenLand"));
        // The unlock sign puts the plot's name from the list after its prefix.
        Assert.Equal("解锁玉米", TextOf("land5/unLock_nameTv"));
        Assert.True(Shown("land7/greenLand") && !Shown("land7/paiziView"));

        // A reload with plot 3 at status 0 removes its float and turns it green; plots left out of
        // this answer are not checked.
        Answer("getListLand", "{\"landList\":[{\"id\":3,\"name\":\"南瓜\",\"status\":0}]}");
        Do("click Form_land getLandList");
        Assert.Null(Find("land3/floatCodeObj(Clone)"));
        Assert.True(Shown("land3/greenLand") && !Shown("land3/unPlantLand"));
    }

    [Fact]
    public void CloudSpeedUpRestartsTheHeaderCountdown()
    {
        Answer("getCloudSpeed", "{\"status\":1,\"num\":2,\"cloudSecond\":90}");
        // The empty land list keeps plots out of this test, and the header timer starts hidden.
        Answer("getListLand", "{\"landList\":[]}");
        StartFarm();
        Assert.False(Shown("TitleView/timeBg"));
        Do("click Form_land onClickCloudSpeed");
        // cloudSecond 90 shows as 00:01:30, and one second later as 00:01:29.
        Assert.Equal("00:01:30", TextOf("cloudSpeedTimeTv"));
        Assert.True(Shown("TitleView/timeBg"));
        Engine.Run(1);
        Assert.Equal("00:01:29", TextOf("cloudSpeedTimeTv"));
    }

    private static int CountOf(string call)
    {
        return Calls.Count(made => made == call);
    }

    [Fact]
    public void TapHarvestsARipePlot()
    {
        // Guide status 0 keeps RedPackList hidden and the red packs unloaded until the guide is
        // closed.
        Answer("getGuide", "{\"status\":0}");
        // Status 1 with type 3 is a harvest of plot 1 worth 120 coins.
        Answer("getUnlockLand", "{\"id\":1,\"status\":1,\"type\":3,\"needCoin\":120}");
        StartFarm();
        int orders = CountOf("getOrderData()");
        Do("click land1 onClickLanType");
        Assert.Equal(1, Calls.Count(call => call.StartsWith("getUnlockLand")));
        Assert.Contains("getUnlockLand(1, 3)", Calls);
        Assert.True(Shown("land1/showPlayGetGoods"));
        Assert.False(Shown("RedPackList"));
        Assert.DoesNotContain("onGetRedPackList()", Calls);
        Engine.Frame();
        // The animation's texts are checked only after a frame has run.
        Assert.Equal("1", TextOf("land1/showPlayGetGoods/getGoodsNum"));
        Assert.Equal("120", TextOf("land1/showPlayGetGoods/getCoinNum"));
        Assert.Equal("LAND_BAI_CAI", SpriteOf("land1/showPlayGetGoods/spriteCompent").sprite.name);
        // By 1.5 s the harvest animation has ended and the orders have been reloaded.
        Engine.Run(1.5f);
        Assert.False(Shown("land1/showPlayGetGoods"));
        Assert.True(CountOf("getOrderData()") > orders);
        Do("click Form_land closeRuoYindao");
        Assert.True(Shown("RedPackList"));
    }

    [Fact]
    public void UnlockAnswersOpenTheirPopUps()
    {
        StartFarm();
        GameClickControl.GetGameClick().gameClick = false;
        // With gameClick false the tap makes no call.
        Do("click land3 onClickLandType 2");
        Assert.DoesNotContain(Calls, call => call.StartsWith("getUnlockLand"));
        GameClickControl.GetGameClick().gameClick = true;

        // Status 2 opens the coin shortage pop-up.
        Answer("getUnlockLand", "{\"status\":2}");
        Do("click land3 onClickLandType 2");
        Assert.True(Shown("coin_not_enough"));
        Dialog.closeCoinNotEnough();

        // Status 3 opens a seed shortage pop-up: id 3 gets the one with the receive button, price
        // needCoin 50 and 2 videos left.
        Answer("getUnlockLand", "{\"id\":3,\"status\":3,\"needCoin\":50,\"videoNum\":2}");
        Do("click land3 onClickLandType 2");
        Assert.True(Shown("seed_not_enough") && Shown("seedBtnReceive"));
        Assert.Equal("50", TextOf("seed_not_enough/videoBuySeedPriceTv"));
        Assert.Equal("每天晚上0点重置视频次数(剩余2次)", TextOf("seed_not_enough/videoBuySeedNumTv"));
        Assert.Equal("NAN_GUA", SpriteOf("seed_not_enough/seedNoSprite/spriteCompent").sprite.name);
        Dialog.closeSeedNotEnough();

        // Id 8 gets seed_not_enough2 instead, with the receive button inactive and the video text
        // empty.
        Answer("getUnlockLand", "{\"id\":8,\"status\":3,\"needCoin\":70,\"videoNum\":2}");
        Do("click land3 onClickLandType 2");
        Assert.True(Shown("seed_not_enough2") && !Shown("seed_not_enough") && !Find("seedBtnReceive").activeSelf);
        Assert.Equal("70", TextOf("seed_not_enough2/videoBuySeedPriceTv"));
        Assert.Equal("", TextOf("seed_not_enough2/videoBuySeedNumTv"));
        Dialog.closeSeedNotEnough();

        // Status 1 with type 1 unlocks plot 5: the pop-up names 玉米 from the list, and the list
        // reloads.
        Answer("getUnlockLand", "{\"id\":5,\"status\":1,\"type\":1}");
        int loads = CountOf("getListLand()");
        Do("click land5 onClickUnlockLandType");
        Assert.Contains("getUnlockLand(5, 1)", Calls);
        Assert.True(Shown("jiesuodikuai"));
        Assert.Equal("恭喜解锁玉米", TextOf("jiesuodikuai/unLockDesc"));
        Assert.True(CountOf("getListLand()") > loads);
        Dialog.closeJieSuoDiKuai();

        // Status 1 with type 2 only reloads the list; the pop-up root stays hidden.
        Answer("getUnlockLand", "{\"id\":3,\"status\":1,\"type\":2}");
        loads = CountOf("getListLand()");
        Do("click land3 onClickLandType 2");
        Assert.True(CountOf("getListLand()") > loads);
        Assert.False(Shown("dialogRoot"));
    }

    [Fact]
    public void AcceleratorWatersAGrowingPlotThenFliesItsClock()
    {
        Answer("getUseAccelerators", "{\"status\":1}");
        StartFarm();
        int homes = CountOf("getHomeInfo()");
        // A tap on growing plot 2 uses an accelerator at once: one getUseAccelerators(2), a home
        // reload and the water animation.
        Do("click land2 onClickLanType");
        Assert.Equal(1, CountOf("getUseAccelerators(2)"));
        Assert.True(CountOf("getHomeInfo()") > homes);
        Assert.True(Shown("land2/showPlayWater"));
        Assert.NotNull(Find("land2/acceleratedWaterParentObj/acceleratedWaterObj(Clone)"));
        int loads = CountOf("getListLand()");
        // The reload after the animation gives plot 2 a 100 s countdown.
        Answer("getListLand", "{\"landList\":[{\"id\":2,\"name\":\"番茄\",\"status\":2,\"countDownSecond\":100}]}");
        Engine.Run(1.5f);
        Assert.False(Shown("land2/showPlayWater"));
        // The flying clock shows -5 minutes, matching plot 2's acceleratorsSecond of 5.
        Assert.Equal("-5<color=#FFFFFF>分钟</color>", TextOf("land2/flyClock(Clone)/timeTv"));
        Assert.True(CountOf("getListLand()") > loads);
        Engine.Run(2);
        // About 98 s remain two seconds later, so the text starts with 00:01:.
        Assert.StartsWith("00:01:", TextOf("land2/fruit_timeTv"));
    }

    [Fact]
    public void AcceleratorPopUpUsesOneAndShortageOffersMore()
    {
        Answer("getUseAccelerators", "{\"status\":1}");
        StartFarm();
        Do("click land2 onClickLandType 4");
        // The tap already used one accelerator; the pop-up is then opened with 4 owned.
        Dialog.showUseSpeedWater(4);
        Assert.Equal("已拥有 <color=#FF9128>4</color>", TextOf("jiasujiNumTv"));
        Do("click Form_land onClickUseAcceleratedWater");
        // Using it from the pop-up makes the second call for plot 2, closes the pop-up and plays
        // the water animation.
        Assert.Equal(2, CountOf("getUseAccelerators(2)"));
        Assert.False(Shown("use_speed_water"));
        Assert.True(Shown("land2/showPlayWater"));

        // Status 0 opens the jiasu pop-up, offering awardNum 3 with num 2 videos left.
        Answer("getUseAccelerators", "{\"status\":0,\"awardNum\":3,\"num\":2}");
        Do("click land2 onClickLandType 4");
        Assert.True(Shown("jiasu"));
        Assert.Equal("+3", TextOf("jiasuGetNumtv"));
        Assert.Equal("每天晚上0点重置视频次数(剩余2次)", TextOf("jiasuNumTv"));
        Dialog.closeGetJiasu();

        Do("click dialog showUseSpeedWater 0");
        // With 0 owned, using from the pop-up shows jiasu instead and leaves the root open.
        Do("click Form_land onClickUseAcceleratedWater");
        Assert.True(Shown("dialogRoot") && Shown("jiasu") && !Shown("use_speed_water"));
    }

    [Fact]
    public void BuyingSeedsRefreshesOrShowsCoinShortage()
    {
        Answer("getUnlockLand", "{\"id\":3,\"status\":3,\"needCoin\":50,\"videoNum\":0}");
        Answer("getBuySeed", "{\"status\":1}");
        StartFarm();
        Do("click land3 onClickLandType 2");
        int homes = CountOf("getHomeInfo()");
        int loads = CountOf("getListLand()");
        Do("click Form_land onBuySeed");
        Assert.Contains("getBuySeed(3)", Calls);
        Assert.False(Shown("seed_not_enough"));
        // A purchase reloads the home info at least twice and the land list once more.
        Assert.True(CountOf("getHomeInfo()") > homes + 1 && CountOf("getListLand()") > loads);

        Answer("getBuySeed", "{\"status\":0}");
        loads = CountOf("getListLand()");
        // Status 0 shows the coin shortage pop-up yet still reloads the list.
        Do("click Form_land onBuySeed");
        Assert.True(Shown("coin_not_enough"));
        Assert.True(CountOf("getListLand()") > loads);
    }

    [Fact]
    public void FreeVideosAskTheHostUntilNoneAreLeft()
    {
        Answer("getUnlockLand", "{\"id\":3,\"status\":3,\"needCoin\":50,\"videoNum\":0}");
        Answer("getUseAccelerators", "{\"status\":0,\"awardNum\":1,\"num\":0}");
        Answer("getVideoSeedReceive", "{\"status\":1}");
        Answer("getVideoAcceleratorsReceive", "{\"status\":1}");
        StartFarm();
        Do("click land3 onClickLandType 2");
        // videoNum 0 gives the used-up toast without a call; num 0 for accelerators likewise makes
        // no getVideo call.
        Do("click Form_land onVideoSeedReceive");
        Assert.Equal("免费次数已用完，明天再用吧~", TextOf("toast/text"));
        Do("click land2 onClickLandType 4");
        Do("click Form_land onVideoAcceleratorReceive");
        Assert.DoesNotContain(Calls, call => call.StartsWith("getVideo"));

        Answer("getUnlockLand", "{\"id\":3,\"status\":3,\"needCoin\":50,\"videoNum\":2}");
        Do("click land3 onClickLandType 2");
        int loads = CountOf("getListLand()");
        // With 2 videos left the seed call goes out with the plot id and the list reloads.
        Do("click Form_land onVideoSeedReceive");
        Assert.Contains("getVideoSeedReceive(3)", Calls);
        Assert.True(CountOf("getListLand()") > loads);

        Answer("getUseAccelerators", "{\"status\":0,\"awardNum\":1,\"num\":2}");
        Do("click land2 onClickLandType 4");
        // With num 2 the accelerator video call goes out for plot 2 and plays the water animation
        // there.
        Do("click Form_land onVideoAcceleratorReceive");
        Assert.Contains("getVideoAcceleratorsReceive(2)", Calls);
        Assert.True(Shown("land2/showPlayWater"));
    }

    [Fact]
    public void CloudSpeedUpBlocksTapsThenFliesClocksOnGrowingPlots()
    {
        Answer("getCloudSpeed", "{\"status\":1,\"num\":2,\"cloudSecond\":90}");
        Answer("checkCloud", "{\"status\":0}");
        StartFarm();
        // The ripe plot's reload of the list and the header, before the tap.
        Engine.Run(1);
        Do("click dialog showCloudSpeedDialog");
        Assert.True(Shown("cloud_speed"));
        // cloudNum 3 from the home info shows as 3 left.
        Assert.Equal("每天晚上0点重置视频次数(剩余3次)", TextOf("cloudSpeedNumTv"));
        Do("click Form_land onClickCloudSpeed");
        Assert.False(Shown("cloud_speed"));
        // num 2 from the getCloudSpeed answer replaces the count.
        Assert.Equal(2, Dialog.CloudSpeedNum);
        Assert.NotNull(Find("cloudSpeedImgBtn/cloudSpeedAnim(Clone)"));
        // While the cloud animation plays, a plot tap reaches no host call.
        Do("click land3 onClickLandType 2");
        Assert.DoesNotContain(Calls, call => call.StartsWith("getUnlockLand"));
        int loads = CountOf("getListLand()");
        // Two seconds later taps work again and the animation is gone. Only growing plot 2 gets a
        // -10 minute clock, matching its cloudSecond of 10; ripe plot 1 gets none.
        Engine.Run(2);
        Assert.True(GameClickControl.GetGameClick().gameClick);
        Assert.Null(Find("cloudSpeedImgBtn/cloudSpeedAnim(Clone)"));
        Assert.Equal("-10<color=#FFFFFF>分钟</color>", TextOf("land2/flyClock(Clone)/timeTv"));
        Assert.Null(Find("land1/flyClock(Clone)"));
        Assert.True(CountOf("getListLand()") > loads);
    }

    [Theory]
    [InlineData("{\"cloudNum\":0}", "{\"status\":0}", "云朵加速已用完，明天再用吧~")]
    [InlineData("{\"cloudNum\":2,\"cloudSecond\":30}", "{\"status\":0}", "稍等片刻，云朵马上就来~")]
    [InlineData("{\"cloudNum\":2}", "{\"status\":1}", "没有土地可以加速，先去种植吧～")]
    [InlineData("{\"cloudNum\":2}", null, "没有土地可以加速，先去种植吧～")]
    public void CloudSpeedUpRefusalsShowAToast(string home, string check, string toast)
    {
        // Each row is one refusal: no clouds left, a cloudSecond still running, or a checkCloud
        // answer of status 1 or no answer at all.
        Answer("getHomeInfo", home);
        if (check != null)
        {
            Answer("checkCloud", check);
        }
        StartFarm();
        Do("click dialog showCloudSpeedDialog");
        Assert.False(Shown("cloud_speed"));
        Assert.Equal(toast, TextOf("toast/text"));
    }

    [Fact]
    public void FarmErrorsCloseTheCloudPopUpAndLandErrorReachesEveryPlot()
    {
        StartFarm();
        Fail("getUnlockLand", "OtherError");
        // An empty GuideEntity is passed to the cloud check result before the failing tap.
        Dialog.onGetCheckCloudListResult(new GuideEntity());
        // OtherError leaves the cloud pop-up hidden and prints no land error line.
        Do("click land3 onClickLandType 2");
        Assert.False(Shown("cloud_speed"));
        Assert.DoesNotContain("更新土地失败", output.ToString());
        Fail("getUnlockLand", "LandError");
        Do("click land3 onClickLandType 2");
        // LandError prints the land error exactly nine times, counted over trimmed output lines.
        Assert.Equal(9, output.ToString().Split('\n').Count(line => line.Trim() == "更新土地失败"));
    }
}
