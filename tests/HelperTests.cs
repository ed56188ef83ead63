/*
 * Checks helper components one at a time: the toast's timed fade, resize notices, the util hash
 * and countdown text, and how sprite-picking components choose by type or on activation. Most
 * tests build bare GameObjects and fill the fields each component reads before calling it. Tests
 * that need scene objects such as the toast or order1 start the farm first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : FarmTest
{
    /// <summary>
    /// Counts OnScreenResize calls so a test can see exactly when the base class delivers them.
    /// </summary>
    private class Resized : AdaptationBase
    {
        public int count;

        protected override void OnScreenResize()
        {
            count++;
        }
    }

    [Fact]
    public void ToastShowsItsTextThenFadesAndGoes()
    {
        StartFarm();
        GameObject.FindGameObjectWithTag("toast").GetComponent<ToastManager>().CreatToast("你好");
        Assert.Equal("你好", TextOf("toast/text"));
        // At 1.5 s the toast is mid-fade, with alpha strictly between 0 and 1; by 2 s in total its
        // clone is gone.
        Engine.Run(1.5f);
        Image image = Find("toast/image").GetComponent<Image>();
        Assert.True(image.color.a < 1 && image.color.a > 0);
        Engine.Run(0.5f);
        Assert.Null(Find("toast/toastItem(Clone)"));
    }

    [Fact]
    public void ScreenResizeReachesSubscribersUntilTheyAreDestroyed()
    {
        StartFarm();
        Resized resized = new GameObject("panel").AddComponent<Resized>();
        Do("resize 720 1280");
        Assert.Equal(1, resized.count);
        // The same size again leaves the count at 1, so only a change of size is announced.
        Do("resize 720 1280");
        Assert.Equal(1, resized.count);
        Object.Destroy(resized.gameObject);
        // Destroy takes effect at the frame, so the frame must run before the next resize for the
        // destroyed subscriber to be skipped.
        Engine.Frame();
        Do("resize 1080 1920");
        Assert.Equal(1, resized.count);
    }

    [Fact]
    public void UtilHashesGb2312AndFormatsCountdowns()
    {
        Assert.Equal("02785c49a4dc1ce024b51b97c7667be4", UnityUtil.MD5Encrypt("白菜"));
        // 3725 s is 1 h 2 min 5 s. 90061 s is a day plus 1 h 1 min 1 s, yet it reads 01:01:01, so
        // whole days are not shown.
        Assert.Equal("01:02:05", UnityUtil.getCountdown(3725));
        Assert.Equal("01:01:01", UnityUtil.getCountdown(90061));
    }

    [Theory]
    [InlineData(0, 3, "Seed/nangua_seed")]
    [InlineData(1, 3, "Seed/caomei_seed")]
    [InlineData(2, 3, "Seed/BigCoin")]
    public void FloatCodePicksTheSpriteOfItsType(int type, int id, string sprite)
    {
        // The id stays 3 in every row, so only the type decides the sprite: types 0 and 1 give
        // seed sprites, type 2 the coin.
        float_code code = new GameObject("float").AddComponent<float_code>();
        code.floatImg = code.gameObject.AddComponent<Image>();
        code.setFloatImage(type, id);
        Assert.Equal(sprite, code.floatImg.overrideSprite.name);
    }

    [Theory]
    [InlineData(1, "Land/landGreed")]
    [InlineData(2, "Land/landUnLand")]
    [InlineData(3, "Land/landYellow")]
    [InlineData(7, "Land/landGreed")]
    public void LandItemPicksTheSpriteOfItsType(int type, string sprite)
    {
        land_item_type land = new GameObject("land").AddComponent<land_item_type>();
        // Type 7 yields the same sprite as type 1.
        land.landType = land.gameObject.AddComponent<Image>();
        land.setLandType(type);
        Assert.Equal(sprite, land.landType.overrideSprite.name);
    }

    [Fact]
    public void ItemsPickTheirSprites()
    {
        StartFarm();
        GameObject items = new GameObject("items");
        // The object stays inactive while fields are assigned, so the components find them filled
        // once SetActive(true) and the next frame let them pick their sprites.
        items.SetActive(false);
        OrderList_item orderList = items.AddComponent<OrderList_item>();
        orderList.orderItemFruit = new[] { new GameObject("fruit").AddComponent<Image>() };
        WareHouseItem wareHouse = items.AddComponent<WareHouseItem>();
        wareHouse.itemImg = new GameObject("item").AddComponent<Image>();
        Float_codeControl floatCode = items.AddComponent<Float_codeControl>();
        floatCode.spriteCompent = items.AddComponent<SpriteRenderer>();
        // Each sprite is named after its SeedType value, so asserting on the name tells which
        // entry was chosen.
        floatCode.Sprites = new[] { Float_codeControl.SeedType.NAN_GUA, Float_codeControl.SeedType.JIASUJI, Float_codeControl.SeedType.JINBI }
            .Select(type => new Float_codeControl.SeedSprite { seedType = type, seedsprite = new Sprite { name = type.ToString() } }).ToArray();
        items.SetActive(true);
        Engine.Frame();
        Assert.Equal("LandFruit/qiezi_fruit", orderList.orderItemFruit[0].overrideSprite.name);
        Assert.Equal("LandFruit/luobo_fruit", wareHouse.itemImg.overrideSprite.name);
        // Seed type 3 maps to the NAN_GUA entry.
        floatCode.setSeedType(3);
        Assert.Equal("NAN_GUA", floatCode.spriteCompent.sprite.name);
        floatCode.setJiasujiType();
        Assert.Equal("JIASUJI", floatCode.spriteCompent.sprite.name);
        floatCode.setCoinType();
        Assert.Equal("JINBI", floatCode.spriteCompent.sprite.name);

        GameObject.FindGameObjectWithTag("order_1").GetComponent<Order_item>().setOrderDialogListNum(1, 4, "南瓜");
        Assert.Equal("南瓜", TextOf("order1/orderNameDialogTv"));
        Assert.Equal("1/4", TextOf("order1/orderNumDialogTv"));
        // 1 of 4 gives a fill of 0.25.
        Assert.Equal(0.25f, Find("order1/orderProDialogGreed").GetComponent<Image>().fillAmount);
    }
}
