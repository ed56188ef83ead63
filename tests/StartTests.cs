/*
 * Tests that start the farm scene and check what it builds and shows: the required objects and
 * host requests, the loading bar, plot status and countdowns, the first-plant guide, the header
 * filled from home info, and the music switch. Each test first sets canned host replies or
 * failures with Answer and Fail, then calls StartFarm, then inspects the scene. It drives time
 * with Engine.Frame and Engine.Run and checks which host calls were made through Calls. Replies
 * can be changed between steps to steer what a later reload returns.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : FarmTest
{
    /// <summary>
    /// Each name is used as a tag, and the started scene must hold at least one object with every
    /// one of these tags.
    /// </summary>
    private static readonly string[] crops = { "白菜", "番茄", "南瓜", "萝卜", "玉米", "茄子", "西瓜", "葡萄", "草莓" };

    [Fact]
    public void StartLoadsTheFarmAndAsksTheHost()
    {
        StartFarm();
        Assert.Equal("FramGame", SceneManager.GetActiveScene().name);
        Assert.Null(Find("LoadingView"));
        foreach (string name in new[] { "GameManager", "Music_Background", "TitleView", "dialog", "Form_land", "OrderView", "RedPackList", "fly_box" })
        {
            Assert.NotNull(GameObject.Find(name));
        }
        Assert.All(crops, crop => Assert.NotNull(GameObject.FindGameObjectWithTag(crop)));
        Assert.NotNull(GameObject.FindGameObjectWithTag("toast"));
        // Only the listed calls must be present in Calls; any other requests the start makes do
        // not fail this check.
        Assert.Subset(Calls.ToHashSet(), new[] { "getGuide()", "getListLand()", "getHomeInfo()", "getOrderData()", "onGetRedPackList()" }.ToHashSet());
    }

    [Fact]
    public void LoadingSceneFillsItsBarWhileTheFarmLoads()
    {
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        // Two frames pass before the bar is read, so the check sees the fill reached after that
        // point, compared to three decimal places.
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(0.3f, Find("loading_index").GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void PlotsShowTheirStatus()
    {
        StartFarm();
        Assert.Equal("LAND_YELLOW", SpriteOf("land1/landTypeObj").sprite.name);
        // Land1 shows its fruit sprite fully opaque, while land3 below hides it with alpha 0.
        Assert.Equal(255, SpriteOf("land1/fruitTypeObj").color.a);
        Assert.Equal("JINBI", SpriteOf("land1/floatCodeSpriteCompent").sprite.name);
        Assert.Equal("JIA_SU_JI", SpriteOf("land2/floatCodeSpriteCompent").sprite.name);
        Assert.Equal("01:02:05", TextOf("land2/fruit_timeTv"));
        // The ripe plot reloads the list after 1 s, which starts the countdown again.
        Engine.Run(2);
        // 01:02:05 is 3725 seconds, yet two seconds of running leave 01:02:04 because the reload
        // restarts the count from the reply.
        Assert.Equal("01:02:04", TextOf("land2/fruit_timeTv"));
        Assert.Equal("LAND_GOLD", SpriteOf("land3/landTypeObj").sprite.name);
        Assert.Equal(0, SpriteOf("land3/fruitTypeObj").color.a);
        Assert.Equal("NAN_GUA", SpriteOf("land3/floatCodeSpriteCompent").sprite.name);
        Assert.True(Shown("land5/paiziImg"));
        Assert.Equal("解锁玉米", TextOf("land5/unLockNameTv"));
        Assert.Equal("5000", TextOf("land5/unLockPriceTv"));
        Assert.Equal(0, SpriteOf("land5/floatCodeSpriteCompent").color.a);
        Assert.Equal("LAND_GREEN", SpriteOf("land7/landTypeObj").sprite.name);
        Assert.False(Shown("land7/paiziImg"));
        Assert.Equal("减10分钟", TextOf("cloudTimeTv"));
    }

    [Fact]
    public void GrowthCountdownReloadsThePlotsAtZero()
    {
        Answer("getListLand", "{\"landList\":[{\"id\":2,\"name\":\"番茄\",\"status\":2,\"countDownSecond\":2}]}");
        StartFarm();
        // The number of list loads made during start is recorded so that only reloads triggered by
        // the countdown are counted.
        int loads = Calls.Count(call => call == "getListLand()");
        // The next reply carries status 3 and no countdown, so the reloaded plot has no timer and
        // its text must become empty.
        Answer("getListLand", "{\"landList\":[{\"id\":2,\"name\":\"番茄\",\"status\":3}]}");
        Engine.Run(3);
        Assert.True(Calls.Count(call => call == "getListLand()") > loads);
        Assert.Equal("", TextOf("land2/fruit_timeTv"));
    }

    [Fact]
    public void GuideRunsUntilTheFirstHarvest()
    {
        Answer("getGuide", "{\"status\":0}");
        Answer("getUnlockLand", "{\"id\":1,\"status\":1,\"type\":3,\"needCoin\":120}");
        StartFarm();
        // A guide status of 0 leaves isFirstPlant at 0, which keeps the hand pointer shown and the
        // red-pack list hidden and unrequested.
        Assert.Equal(0, PlayerPrefs.GetInt("isFirstPlant"));
        Assert.True(Shown("guideHandImg") && Shown("guideHandBgImg"));
        Assert.Equal("收获一颗菜，可直接兑换现金", TextOf("yindaotext"));
        Assert.False(Shown("RedPackList"));
        Assert.DoesNotContain("onGetRedPackList()", Calls);

        // Clicking land1 sets isFirstPlant to 1 and opens the follow-up guide, which must be
        // closed before the red-pack list appears.
        Do("click land1 onClickLandType 3");
        Assert.Equal(1, PlayerPrefs.GetInt("isFirstPlant"));
        Assert.True(Shown("ruoyindao"));
        Assert.False(Shown("guideHandImg") || Shown("RedPackList"));
        Do("click Form_land closeRuoYindao");
        Assert.False(Shown("ruoyindao"));
        Assert.True(Shown("RedPackList"));
        // After three more seconds the fly box must have entered its start animation state.
        Engine.Run(3);
        Assert.Equal("startFlyBoxAnimation", GameObject.Find("fly_box").GetComponent<Animator>().stateName);
    }

    [Fact]
    public void GuideHintFollowsTheFirstPlot()
    {
        Answer("getGuide", "{\"status\":0}");
        Answer("getListLand", "{\"landList\":[{\"id\":1,\"name\":\"白菜\",\"status\":1}]}");
        StartFarm();
        Assert.Equal("种下一棵菜，\n可兑换现金", TextOf("yindaotext"));
        // Moving the same plot from status 1 to status 2 with a countdown changes the guide hint
        // once the list is reloaded.
        Answer("getListLand", "{\"landList\":[{\"id\":1,\"name\":\"白菜\",\"status\":2,\"countDownSecond\":60}]}");
        Do("click Form_land getLandList");
        Assert.Equal("使用加速剂，可缩短成熟时间", TextOf("yindaotext"));
    }

    [Fact]
    public void HeaderShowsHomeInfo()
    {
        // Binding port 0 lets the system choose a free loopback port, which is read and released
        // so the HTTP listener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        using HttpListener server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        // A background loop answers every request with three bytes until the listener stops at the
        // end of the test.
        Task.Run(async () =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context = await server.GetContextAsync();
                context.Response.OutputStream.Write(new byte[] { 1, 2, 3 });
                context.Response.Close();
            }
        });
        Answer("getListLand", "{\"landList\":[]}");
        Answer("getHomeInfo", "{\"coins\":12500,\"cents\":1234,\"subClockNum\":0,\"cloudNum\":3,\"cloudSecond\":5,\"plantBoxNum\":2,\"imgUrl\":\"" + url + "\"}");
        StartFarm();
        Assert.Equal("12500", TextOf("coinNumTv"));
        // 1234 cents is shown as 12.34.
        Assert.Equal("12.34", TextOf("moneyNumTv"));
        Assert.Equal("已打卡", TextOf("subClockNumTv"));
        Assert.True(Shown("redPackNumOBJ") && !Shown("redPackNumOBJOK"));
        Assert.Equal("2次", TextOf("redPackNumOBJ/textNumTv"));
        Assert.Equal(3, GameObject.Find("dialog").GetComponent<DialogControl>().CloudSpeedNum);
        Assert.True(Shown("TitleView/timeBg"));
        // A cloudSecond of 5 is formatted as 00:00:05, and after five seconds of running the timer
        // background is hidden.
        Assert.Equal("00:00:05", TextOf("cloudSpeedTimeTv"));
        RawImage avatar = Find("TitleView/image").GetComponent<RawImage>();
        // The avatar loads asynchronously, so the loop waits up to 500 tries of 10 ms and steps a
        // frame each time until a texture is set.
        for (int i = 0; i < 500 && avatar.texture == null; i++)
        {
            Thread.Sleep(10);
            Engine.Frame();
        }
        Assert.Equal(new byte[] { 1, 2, 3 }, ((Texture2D)avatar.texture).data);
        Engine.Run(5);
        Assert.False(Shown("TitleView/timeBg"));
    }

    [Fact]
    public void HeaderShowsZerosOnError()
    {
        Fail("getHomeInfo", "HomeError");
        StartFarm();
        // On failure the money text carries a unit suffix, unlike the plain number shown on
        // success.
        Assert.Equal("0元", TextOf("moneyNumTv"));
        Assert.Equal("0", TextOf("coinNumTv"));
        Assert.Equal("0", TextOf("subClockNumTv"));
    }

    [Fact]
    public void MusicSwitchIsKeptAndSilencesSounds()
    {
        StartFarm();
        AudioSource music = GameObject.Find("Music_Background").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Do("click TitleView onClickMusic 1");
        Assert.False(music.isPlaying);
        Assert.True(Shown("musicCloseImg") && !Shown("musicOpenImg"));
        // The captured output is cleared so the check sees only what the next click prints.
        output.GetStringBuilder().Clear();
        Do("click GameManager onClickRanklist");
        Assert.DoesNotContain("audio: sound btnClickAudio", output.ToString());

        // A second start checks that the switched-off state persists and that switching it back on
        // restores music and click sounds.
        StartFarm();
        music = GameObject.Find("Music_Background").GetComponent<AudioSource>();
        Assert.False(music.isPlaying);
        Do("click TitleView onClickMusic 0");
        Do("click GameManager onClickRanklist");
        Assert.True(music.isPlaying && Shown("musicOpenImg"));
        Assert.Contains("audio: sound btnClickAudio", output.ToString());
    }
}
