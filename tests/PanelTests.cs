/*
 * Drives the panels and pop-ups through taps, then checks the calls recorded in Calls, the texts
 * and what is shown. Each tap is written as click, an object name, a method name and optional
 * arguments. A test re-answers a call before StartFarm when the first load must see it, or later
 * when only the next request should. The tests cover the warehouse tabs, orders and their reward,
 * red packs, the flying box, host page buttons, the weak guide, and the show and close pair of
 * each pop-up.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : FarmTest
{
    private static GameObject WareItemAt(int index)
    {
        // Items are read by index under wareGrid, so an item reused by a later tab keeps its
        // place.
        return Find("wareGrid").transform.GetChild(index).gameObject;
    }

    [Fact]
    public void WarehouseListsEachTab()
    {
        Answer("getWareHouseData", "{\"landList\":[{\"id\":1,\"ownNum\":3},{\"id\":4,\"ownNum\":5}]}");
        StartFarm();
        Do("click dialog showHomeWareDialog");
        // Opening the warehouse loads tab 1, and each tab tap passes its own number to
        // getWareHouseData.
        Assert.Contains("getWareHouseData(1)", Calls);
        Assert.Equal(2, Find("wareGrid").transform.childCount);
        Assert.Equal("LAND_BAI_CAI", WareItemAt(0).GetComponent<WareItem>().spriteCompent.sprite.name);
        Assert.Equal("5", WareItemAt(1).GetComponent<WareItem>().wareNumTv.text);

        Do("click tab2 OnPointerClick");
        Assert.Contains("getWareHouseData(2)", Calls);
        Assert.Equal("LUO_BO", WareItemAt(1).GetComponent<WareItem>().spriteCompent.sprite.name);

        // This answer has one entry, so after tab 3 only item 0 is refilled and item 1 stays in
        // the grid but inactive.
        Answer("getWareHouseData", "{\"landList\":[{\"id\":1,\"ownNum\":7}]}");
        Do("click tab3 OnPointerClick");
        // Exactly one load per tab, in the order of the taps.
        Assert.Equal(new[] { "getWareHouseData(1)", "getWareHouseData(2)", "getWareHouseData(3)" }, Calls.Where(call => call.StartsWith("getWare")));
        Assert.Equal("JIA_SU_JI", WareItemAt(0).GetComponent<WareItem>().spriteCompent.sprite.name);
        Assert.Equal("7", WareItemAt(0).GetComponent<WareItem>().wareNumTv.text);
        Assert.False(WareItemAt(1).activeSelf);
        Do("click dialog closeHomeWareDialog");
        Assert.False(Shown("homeWare"));
    }

    [Fact]
    public void OrdersShowAndALevelOneRewardLeadsToWithdrawal()
    {
        // Status 1 with level 1 makes the success pop-up show at start and lets the reward lead to
        // withdrawal.
        Answer("getOrderData", "{\"status\":1,\"orderLevel\":1,\"awardCash\":5,\"farmOrderDataList\":[{\"id\":3,\"ownNum\":1,\"targetNum\":2}]}");
        Answer("getOrderReceive", "{\"status\":1,\"awardCash\":5}");
        StartFarm();
        Assert.Equal("完成1级订单", TextOf("orderLevelTv"));
        Assert.Equal("获得5元", TextOf("getMoneyBtnTv"));
        Assert.Equal("NAN_GUA", SpriteOf("order1/spriteCompent").sprite.name);
        // Own 1 below target 2 colours the count DB3D3D and fills the red bar to 1/2 = 0.5.
        Assert.Equal("<color=#DB3D3D>1</color><color=#B9622A>/2</color>", TextOf("order1/orderNumTv"));
        Assert.Equal(0.5f, Find("order1/orderProRed").GetComponent<Image>().fillAmount);
        // This answer lists a single order, so the second slot is cleared: its sprite alpha is 0
        // and its count text is empty.
        Assert.Equal(0, SpriteOf("order2/spriteCompent").color.a);
        Assert.Equal("", TextOf("order2/orderNumTv"));
        Assert.True(Shown("order_success"));
        Assert.Equal("完成1级订单", TextOf("orderSuccessTitle"));

        Do("click OrderView getReceiveOrder");
        Assert.Contains("getOrderReceive()", Calls);
        Assert.True(Shown("orderReceiveDialog"));
        Assert.Equal("5<size=50>元</size>", TextOf("orderRedPackMoneyTv"));
        Assert.Equal("前往提现", TextOf("orderRedPackMoneyBtnTv"));
        Do("click dialog closeOrderReceiveDailog");
        // Closing the level-1 reward adds gotoWithdrawPage(1).
        Assert.Contains("gotoWithdrawPage(1)", Calls);
    }

    [Fact]
    public void OtherOrderLevelsAreKeptAndTheOrderButtonAsksTheHostUntilDone()
    {
        Answer("getOrderReceive", "{\"status\":1,\"awardCash\":8}");
        StartFarm();
        // The default answer has status 0 and level 2, so no success pop-up shows and the order
        // button asks the host instead.
        Assert.False(Shown("order_success"));
        Do("click OrderView onClickOrderDialog");
        Assert.Contains("jumpOrderDialog()", Calls);
        Assert.False(Shown("order_success"));

        // At level 2 the reward button reads differently, and closing it makes no withdrawal call.
        Dialog.showOrderSuccess(2);
        Do("click OrderView getReceiveOrder");
        Assert.Equal("开心收下", TextOf("orderRedPackMoneyBtnTv"));
        Do("click dialog closeOrderReceiveDailog");
        Assert.DoesNotContain(Calls, call => call.StartsWith("gotoWithdrawPage"));

        Answer("getOrderData", "{\"status\":1,\"orderLevel\":3}");
        // The reload with status 1 and level 3 makes the next order tap show the success pop-up
        // for level 3 rather than call the host.
        Do("click OrderView getOrderData");
        Dialog.closeOrderSuccess();
        Do("click OrderView onClickOrderDialog");
        Assert.True(Shown("order_success"));
        Assert.Equal("完成3级订单", TextOf("orderSuccessTitle"));
    }

    [Fact]
    public void WithoutTheAppTheSampleOrderIsShown()
    {
        StartFarm(false);
        // No calls are recorded without the app, and a sample order fills the panel at level 0.
        Assert.Empty(Calls);
        Assert.Equal("完成0级订单", TextOf("orderLevelTv"));
        Assert.Equal("获得5元", TextOf("getMoneyBtnTv"));
        Assert.Equal("NAN_GUA", SpriteOf("order1/spriteCompent").sprite.name);
        // 3 of 1 takes the 46CD81 colour, unlike 1 of 2 in the level-one test.
        Assert.Equal("<color=#46CD81>3</color><color=#B9622A>/1</color>", TextOf("order2/orderNumTv"));
    }

    [Fact]
    public void RedPacksShowReadyOnesAndOpenThem()
    {
        StartFarm();
        Assert.True(Shown("redpackNumImg"));
        // Ids 1 and 2 are ready, so the badge shows 2.
        Assert.Equal("2", TextOf("redPackNumTv"));
        Do("click RedPackList onClickRedPack");
        // Opening the list reloads it, which gives the second call.
        Assert.Equal(2, Calls.Count(call => call == "onGetRedPackList()"));
        Assert.True(Shown("redpackListObj"));
        // Item 0 is id 1 with a zero countdown and reads 拆开; item 2 is id 3 and counts down from
        // 180 s.
        Assert.Equal("拆开", TextOf("redPack0/red_pack_timeTv"));
        Assert.Equal("00:03:00", TextOf("redPack2/red_pack_timeTv"));
        // A tap on a pack still counting down makes no receive call.
        Do("click redPack2 onClickRedPackItem");
        Assert.DoesNotContain(Calls, call => call.StartsWith("onRedPackReceive"));
        Do("click redPack1 onClickRedPackItem");
        // Item 1 is id 2, so the call carries id 2 and its coinsStr 0.2元, and the list closes.
        Assert.Contains("onRedPackReceive(2, 0.2元)", Calls);
        Assert.False(Shown("redpackListObj"));
        Do("click RedPackList onClickRedPack");
        // Two more taps open the list and close it again.
        Do("click RedPackList onClickRedPack");
        Assert.False(Shown("redpackListObj"));
    }

    [Fact]
    public void WithNoReadyRedPackTheNextOneCountsDownAndReloads()
    {
        Answer("onGetRedPackList", "{\"redPackList\":[{\"id\":1,\"countDownSecond\":40},{\"id\":2,\"countDownSecond\":3}]}");
        StartFarm();
        // With no pack ready the badge hides, and the smallest countdown, 3 s rather than 40, is
        // shown.
        Assert.False(Shown("redpackNumImg"));
        Assert.Equal("00:00:03", TextOf("redPackTimeTv"));
        // After 4 s that countdown has run out and the list is requested a second time.
        Engine.Run(4);
        Assert.Equal(2, Calls.Count(call => call == "onGetRedPackList()"));
    }

    [Fact]
    public void FlyingBoxCyclesAndOpens()
    {
        StartFarm();
        Animator box = GameObject.Find("fly_box").GetComponent<Animator>();
        // The box starts by 2.5 s, stops one second later and starts again within three more.
        Engine.Run(2.5f);
        Assert.Equal("startFlyBoxAnimation", box.stateName);
        Engine.Run(1);
        Assert.Equal("stopFlyBoxAnimation", box.stateName);
        Engine.Run(3);
        Assert.Equal("startFlyBoxAnimation", box.stateName);

        Do("click GameManager openFlyBox");
        // Opening stops the animation and shows get_box with a remaining count of 2, matching
        // boxNum from the home info.
        Assert.Equal("stopFlyBoxAnimation", box.stateName);
        Assert.True(Shown("get_box"));
        Assert.Equal("每天晚上0点重置视频次数(剩余2次)", TextOf("boxnum"));
        Do("click GameManager onclickAdFlyBox");
        Assert.False(Shown("get_box"));
        // The video tap sends a GameEvent first and then adFlyBox, as the last two calls.
        Assert.Equal(new[] { "GameEvent(click_flyBox_video_btn, 飞行宝箱视频)", "adFlyBox()" }, Calls.Skip(Calls.Count - 2));

        // With the count at zero, the tap only shows the used-up toast, and adFlyBox stays at a
        // single call.
        GameObject.Find("TitleView").GetComponent<TitleControl>().getBoxNum = 0;
        Do("click GameManager onclickAdFlyBox");
        Assert.Equal("今日次数已用完，明天再来吧～", TextOf("toast/text"));
        Assert.Single(Calls, "adFlyBox()");
    }

    [Theory]
    [InlineData("GameManager onclickHeadImg", "onclickHead()")]
    [InlineData("GameManager onClickGotoXiaoMan", "gotoXiaoManActivity()")]
    [InlineData("GameManager onClickWithDraw 2", "gotoWithdrawPage(2)")]
    [InlineData("GameManager onClickRanklist", "ranklistClick()")]
    [InlineData("GameManager onClickEveryDayWelfare", "oneveryDayWelfareClick()")]
    [InlineData("dialog closeCoinNotEnoughJump", "oneveryDayWelfareClick()")]
    [InlineData("GameManager onClickClockInMakeMoney", "clockInMakeMoney()")]
    [InlineData("GameManager onClickCashExchange", "cashExchange()")]
    [InlineData("GameManager onClickShowOrderList", "jumpOrderDialog()")]
    [InlineData("GameManager onClickLuckyTurntable", "luckyTurntable()")]
    [InlineData("GameManager onClickGetSpeedWater", "getSpeedWater()")]
    [InlineData("GameManager onClickGetCoin", "getCoin()")]
    [InlineData("GameManager onClickAdRedPackPlan", "adRedPackPlan()")]
    public void HostPageButtonsSoundAndCallTheHost(string tap, string call)
    {
        StartFarm();
        // Output and Calls are emptied after start, so both checks see only this tap;
        // closeCoinNotEnoughJump makes the same call as the welfare button.
        output.GetStringBuilder().Clear();
        Calls.Clear();
        Do("click " + tap);
        Assert.Contains(call, Calls);
        Assert.Contains("audio: sound btnClickAudio", output.ToString());
    }

    [Fact]
    public void CashExchangeEndsTheWeakGuideAndEventsReachTheHost()
    {
        Answer("getGuide", "{\"status\":0}");
        StartFarm();
        // The guide object is forced active so the cash exchange tap can be seen to turn it off
        // and bring back RedPackList.
        Find("ruoyindao").SetActive(true);
        Do("click GameManager onClickCashExchange");
        Assert.False(Shown("ruoyindao"));
        Assert.True(Shown("RedPackList"));
        // onEventUtil(key, value) is recorded as GameEvent(key, value).
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().onEventUtil("key", "value");
        Assert.Equal("GameEvent(key, value)", Calls.Last());
    }

    [Theory]
    [InlineData("showRedPackPlan", "closeRedPackPlan", "redPackPlan")]
    [InlineData("showGetCoin", "closeGetCoin", "get_coin")]
    [InlineData("showCoinNotEnough", "closeCoinNotEnough", "coin_not_enough")]
    [InlineData("showOrderFailDialog", "closeOrderFailDailog", "order_fail")]
    [InlineData("showGetBox", "closeGetBox", "get_box")]
    [InlineData("showJieSuoDiKuai 3", "closeJieSuoDiKuai", "jiesuodikuai")]
    [InlineData("showUseSpeedWater 4", "closeUseSpeedWater", "use_speed_water")]
    [InlineData("showOrderSuccess 2", "closeOrderSuccess", "order_success")]
    [InlineData("showOrderReceiveDialog 6", "closeOrderReceiveDailog", "orderReceiveDialog")]
    [InlineData("showHomeWareDialog", "closeHomeWareDialog", "homeWare")]
    public void PopUpsShowAndClose(string show, string close, string popUp)
    {
        StartFarm();
        Do("click dialog " + show);
        Assert.True(Shown(popUp));
        Do("click dialog " + close);
        Assert.False(Shown(popUp));
        // Both checks are needed: closing must deactivate the pop-up itself, not only a parent of
        // it.
        Assert.False(Find(popUp).activeSelf);
    }

    [Fact]
    public void GetSingleGoodsShowsSeedOrAccelerator()
    {
        StartFarm();
        // The second argument picks the kind and the third the count: kind 1 gives the seed title
        // with NAN_GUA and +2, kind 2 the accelerator title with JIA_SU_JI.
        Dialog.showGetSingoGoodsDialog(3, 1, 2);
        Assert.True(Shown("getGoodsDialog"));
        Assert.Equal("恭喜获得种子", TextOf("getGoodsTitle"));
        Assert.Equal("+2", TextOf("goodsSprit/wareNumTv"));
        Assert.Equal("NAN_GUA", SpriteOf("goodsSprit/spriteCompent").sprite.name);
        Dialog.showGetSingoGoodsDialog(3, 2, 5);
        Assert.Equal("恭喜获得加速剂", TextOf("getGoodsTitle"));
        Assert.Equal("JIA_SU_JI", SpriteOf("goodsSprit/spriteCompent").sprite.name);
        Dialog.closeGetSingoGoodsDailog();
        Assert.False(Shown("getGoodsDialog"));
    }
}
