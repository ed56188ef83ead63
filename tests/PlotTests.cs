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
        Assert.Equal("LandFruit/fanqiei_fruit", ImageOf("land2/fruitType").overrideSprite.name);
        Assert.Equal(255, ImageOf("land2/fruitType").color.a);
        Assert.Equal("Seed/caomei_seed", ImageOf("land2/floatCodeObj(Clone)/floatImg").overrideSprite.name);
        Assert.Equal("Seed/BigCoin", ImageOf("land1/floatCodeObj(Clone)/floatImg").overrideSprite.name);
        Assert.Equal("Seed/nangua_seed", ImageOf("land3/floatCodeObj(Clone)/floatImg").overrideSprite.name);
        Assert.Equal(0, ImageOf("land5/fruitType").color.a);
        Assert.Null(Find("land5/floatCodeObj(Clone)"));

        Assert.True(Shown("land2/yellowLand") && Shown("land2/pipe_fruit") && Shown("land2/waterView"));
        Assert.True(Shown("land1/coinView") && !Shown("land1/greenLand"));
        Assert.True(Shown("land3/unPlantLand") && !Shown("land3/pipe_fruit"));
        Assert.Equal("NAN_GUA", SpriteOf("land3/spriteCompent").sprite.name);
        Assert.True(Shown("land5/paiziView") && Shown("land5/greenLand"));
        Assert.Equal("解锁玉米", TextOf("land5/unLock_nameTv"));
        Assert.True(Shown("land7/greenLand") && !Shown("land7/paiziView"));

        Answer("getListLand", "{\"landList\":[{\"id\":3,\"name\":\"南瓜\",\"status\":0}]}");
        Do("click Form_land getLandList");
        Assert.Null(Find("land3/floatCodeObj(Clone)"));
        Assert.True(Shown("land3/greenLand") && !Shown("land3/unPlantLand"));
    }

    [Fact]
    public void CloudSpeedUpRestartsTheHeaderCountdown()
    {
        Answer("getCloudSpeed", "{\"status\":1,\"num\":2,\"cloudSecond\":90}");
        Answer("getListLand", "{\"landList\":[]}");
        StartFarm();
        Assert.False(Shown("TitleView/timeBg"));
        Do("click Form_land onClickCloudSpeed");
        Assert.Equal("00:01:30", TextOf("cloudSpeedTimeTv"));
        Assert.True(Shown("TitleView/timeBg"));
        Engine.Run(1);
        Assert.Equal("00:01:29", TextOf("cloudSpeedTimeTv"));
    }
}
