// One short test for each job of the game, through the example host's levels and commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using DarkTonic.MasterAudio;
using Facebook.Unity;
using Spine;
using UnityEngine;
using Xunit;

public class JobTests
{
    static Rigidbody2D Body { get { return Run.Find<Rigidbody2D>("player"); } }

    /// <summary>
    /// Half of the logo-to-home switch is checked here: two seconds of waiting must still leave the
    /// logo level loaded, and one more second must reach Home, so the switch falls between two and
    /// three seconds.
    /// </summary>
    [Fact]
    public void LogoWaitsThenSplashGoesHomeKeepingAudioAndSdk()
    {
        Run.Reset();
        Run.Start("Logo", "wait 2");
        Assert.Equal("Logo", Application.loadedLevelName);
        Run.Do("wait 1");
        Assert.Equal("Home", Application.loadedLevelName);
        // The test sets no gold, yet Home must report 10000, along with both logo-level objects
        // still active and the menu track playing.
        Assert.Equal(10000, Run.Pref("gold"));
        Assert.True(Run.Active("AudioControll") && Run.Active("SDKManager"));
        Assert.Contains("menu", MasterAudio.playing);
    }

    [Fact]
    public void EnergyComesBackEveryTenMinutesAndPlaySpendsOne()
    {
        Run.Reset();
        PlayerPrefs.SetInt("energy", 3);
        // The energy clock is stored 25 minutes back in the same invariant format the game reads.
        // Starting from 3, two ten-minute refills are due (3 + 2 = 5), and the next one is about 5
        // minutes away. The timer regex on the following line accepts 3 to 5 minutes, to allow for
        // slack.
        PlayerPrefs.SetString("oriEner", DateTime.Now.AddMinutes(-25).ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture));
        Run.Start("Home");
        Assert.Equal("5/10", Run.Label("energyText"));
        Assert.Matches(@"^\+ 1 in [345]:\d\d$", Run.Label("energyTimer"));
        // Moving the clock to ten minutes ago makes one more unit due, so the next refresh within
        // 0.1 s turns 5/10 into 6/10.
        PlayerPrefs.SetString("oriEner", DateTime.Now.AddMinutes(-10).ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture));
        Run.Do("wait 0.1");
        Assert.Equal("6/10", Run.Label("energyText"));
        // Entering the game costs one unit: 6 − 1 = 5.
        Run.Do("tap ButtonControll play", "wait 1");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(5, Run.Pref("energy"));
    }

    [Fact]
    public void SeventeenGemsFillEnergyOnceThenAFullTankIsRefused()
    {
        Run.Reset();
        PlayerPrefs.SetInt("energy", 0);
        PlayerPrefs.SetInt("gem", 40);
        // With an empty tank, play opens the energy popup, and its buy button is tapped. A full
        // tank costs 17 gems, so 40 − 17 = 23 remain and energy becomes 10.
        Run.Start("Home", "tap ButtonControll play", "tap buttonbuyEnergy click");
        Assert.Equal(10, Run.Pref("energy"));
        Assert.Equal(23, Run.Pref("gem"));
        Assert.False(Run.Active("gemshop"));
        // A second purchase with the tank already full must take no gems and must open the gem
        // shop instead.
        Run.Do("tap buttonbuyEnergy click");
        Assert.Equal(23, Run.Pref("gem"));
        Assert.True(Run.Active("gemshop"));
    }

    [Fact]
    public void PanelsOpenAndCloseWithTheirTweens()
    {
        Run.Reset();
        PlayerPrefs.SetInt("energy", 0);
        Run.Start("Home", "tap ButtonControll settingbutton", "wait 1");
        // After one second, the settings panel's opening tween has reached full scale on x,
        // compared to three decimals.
        Assert.Equal(1, GameObject.Find("settings").transform.localScale.x, 3);
        // Right after the close tap the panel is still active. It is only expected to be gone a
        // second later.
        Run.Do("tap ButtonControll SETTINGPANELOFF");
        Assert.True(Run.Active("settings"));
        Run.Do("wait 1", "tap ButtonControll hienFQA");
        Assert.False(Run.Active("settings"));
        Assert.True(Run.Active("FAQ"));
        // anFQA hides the FAQ, and the opengemshop button then brings up the gem shop.
        Run.Do("tap ButtonControll anFQA", "tap opengemshop click");
        Assert.False(Run.Active("FAQ"));
        Assert.True(Run.Active("gemshop"));
        // Energy was set to 0 at the start, so play opens the energy popup. Its energytogems
        // button must swap that popup for the gem shop.
        Run.Do("tap closegemshop click", "tap ButtonControll play", "tap energytogems click");
        Assert.False(Run.Active("energy"));
        Assert.True(Run.Active("gemshop"));
    }

    [Fact]
    public void MusicAndSoundSwitchesAreSavedAndObeyed()
    {
        Run.Reset();
        // One clickdown on the bg switch turns music off: openbg becomes 1, the sprite reads OFF
        // and no track plays.
        Run.Start("Home", "tap ButtonControll settingbutton", "tap bg clickdown");
        Assert.Equal(1, Run.Pref("openbg"));
        Assert.Equal("OFF", Run.Find<UISprite>("bg").spriteName);
        Assert.Empty(MasterAudio.playing);
        // A second bg tap turns music back on (openbg 0) and the sound tap sets opensound to 1.
        // After opening the FAQ, the menu track must be the only one playing.
        Run.Do("tap bg clickdown", "tap sound clickdown", "tap ButtonControll hienFQA");
        Assert.Equal(0, Run.Pref("openbg"));
        Assert.Equal(1, Run.Pref("opensound"));
        Assert.Equal(new[] { "menu" }, MasterAudio.playing);
    }

    [Fact]
    public void AGemPackLeftUnpaidClosesTheLoadingAndKeepsTheGems()
    {
        Run.Reset();
        // The pile pack is requested with no payment made. The log must report it unpaid and the
        // loading panel must be closed.
        Run.Start("Home", "tap ButtonControll pile");
        Assert.Contains("pile_of_gems is not paid", Run.Output.ToString());
        Assert.False(Run.Active("loading"));
        // GetInt falls back to 10 for an unset key, so this passes if the key is absent or still
        // 10, and fails only if gems were added.
        Assert.Equal(10, PlayerPrefs.GetInt("gem", 10));
    }

    [Fact]
    public void BuyingAnItemLevelSpendsItsPriceAndStoresItsTime()
    {
        Run.Reset();
        PlayerPrefs.SetInt("gold", 1000);
        // One upgrade from level 0 costs 100 (1000 → 900), sets the level to 1 and stores a
        // duration of 4 seconds.
        Run.Start("Shop", "tap lvitembay push");
        Assert.Equal(900, Run.Pref("gold"));
        Assert.Equal(1, Run.Pref("lvitembay"));
        Assert.Equal(4f, PlayerPrefs.GetFloat("timelvitembay"));
        // The labels are read in the order of the expected array. The next price reads 200, the
        // value 5, the bar 2 / 6 and the gold 900.
        Assert.Equal(new[] { "200", "5", "2 / 6", "900" }, new[] { "pricelvitembay", "valuelvitembay", "barlvitembay", "goldText" }.Select(Run.Label));
        // The fill sprite matches the bar text: 2/6 ≈ 0.333, compared to three decimals.
        Assert.Equal(2 / 6f, Run.Find<UISprite>("filllvitembay").fillAmount, 3);
        // With 150 gold the next price of 200 is out of reach. The call-to-gold popup opens, and
        // neither gold nor level changes.
        PlayerPrefs.SetInt("gold", 150);
        Run.Do("tap lvitembay push");
        Assert.True(Run.Active("calltogold"));
        Assert.Equal(150, Run.Pref("gold"));
        Assert.Equal(1, Run.Pref("lvitembay"));
    }

    [Fact]
    public void PetsAndCharactersAreChosenUpgradedAndShownOnClose()
    {
        Run.Reset();
        PlayerPrefs.SetInt("gold", 3700);
        // After switching to characters and then to pets, the items list is hidden, the pets tab
        // shows the brown tab sprite, and the score bonus reads 15%.
        Run.Start("Shop", "tap tabcharacters clickdowm", "tap tabpets clickdowm");
        Assert.False(Run.Active("items"));
        Assert.Equal("Tab Brown", Run.Find<UISprite>("tabpets").spriteName);
        Assert.Equal("15%", Run.Label("scoreBonus"));
        // Five pushes take pet 1 to level 5 and cost 3700 − 600 = 3100 in all. Level 5 is the top,
        // so the price label reads max.
        Run.Do(Enumerable.Repeat("tap lvpet1 push", 5).ToArray());
        Assert.Equal(new[] { 600, 5 }, new[] { "gold", "lvpet1" }.Select(Run.Pref));
        Assert.Equal("max", Run.Label("pricelvpet1"));
        // One push on pet 2 makes it the stored pet in SLpet and sets bonusgoldpet to 5.
        Run.Do("tap lvpet2 push");
        Assert.Equal("lvpet2", PlayerPrefs.GetString("SLpet"));
        Assert.Equal(5, Run.Pref("bonusgoldpet"));
        // A second push on pet 2 raises bonusgoldpet to 6. The character tab's bonus upgrade then
        // raises bonusscorenv to 11.
        Run.Do("tap lvpet2 push", "tap tabcharacters clickdowm", "tap upgradebonus click");
        Assert.Equal(6, Run.Pref("bonusgoldpet"));
        Assert.Equal(11, Run.Pref("bonusscorenv"));
        Assert.Equal(new[] { "11%", "12%", "11%", "6%" }, new[] { "curentbonus", "nextbonus", "scoreBonus", "goldBonus" }.Select(Run.Label));
        // The gold tab's buy button spends gems for gold: gems end at 0 and gold at 1000.
        Run.Do("tap tabgold clickdowm", "tap buygold click");
        Assert.Equal(0, Run.Pref("gem"));
        Assert.Equal(1000, Run.Pref("gold"));
        // Closing the shop hides it and must leave a kinematic pet using the pet1 skeleton. Escape
        // then returns to Home.
        Run.Do("tap closeShop click");
        Assert.False(Run.Active("shop"));
        Assert.Equal("pet1", Run.Find<SkeletonAnimation>("pet").skeletonDataAsset.name);
        Assert.True(Run.Find<Rigidbody2D>("pet").isKinematic);
        Run.Do("key Escape");
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void TheRunScrollsCountsMetresAndJumps()
    {
        Run.Reset();
        Run.Game();
        // The index in ChangBg picks both the run track that must be playing and the camera effect
        // that must be active.
        Assert.Contains("runbg" + ChangBg.indexspr, MasterAudio.playing);
        Assert.True(Run.Find<CameraControl>("Camera").eff[ChangBg.indexspr].activeSelf);
        // The camera x and the road label are captured first, so that later checks can prove the
        // camera moved and the metre count changed.
        float x = GameObject.Find("Camera").transform.position.x;
        string road = Run.Label("road");
        Run.Do("key Space");
        Assert.Equal(PlayerControl.status.jump, PlayerControl.stt);
        // After the further presses, half a second apart, the state must be jump1 with the body
        // already falling.
        Run.Do("key Space", "wait 0.5", "key Space");
        Assert.Equal(PlayerControl.status.jump1, PlayerControl.stt);
        Assert.True(Body.velocity.y < 0);
        Assert.True(GameObject.Find("Camera").transform.position.x > x);
        Assert.NotEqual(road, Run.Label("road"));
        // Landing on the map returns the state to run and the player skeleton to its run
        // animation.
        Run.Do("hit map");
        Assert.Equal(PlayerControl.status.run, PlayerControl.stt);
        Assert.Equal("run", Run.Find<SkeletonAnimation>("player").AnimationName);
    }

    [Fact]
    public void CoinsScoreByKindAndFillTheTreasureBar()
    {
        Run.Reset();
        // Taking one coin of each kind must give a score of 6. Only one gold must result, and the
        // treasure count is 3, one per coin. The bar shows 0.03, which is that count of 3 over
        // 100.
        Run.Game("hit coin", "hit coinSL", "hit coinG");
        Assert.Equal("6", Run.Label("score"));
        Assert.Equal(1, PlayerControl.gold);
        Assert.Equal(3, ManageMap.countTreasure);
        Assert.Equal(0.03f, Run.Find<UISprite>("treasurebar").fillAmount, 3);
    }

    [Fact]
    public void PowerUpsLastTheirUpgradedTimeAndPetsStopTimeForTheirPopup()
    {
        Run.Reset();
        // The stored fly duration is set to 1 second, so the 1.2 s wait ends it. Flying raises the
        // camera speed to 20, and ending the flight returns it to 6.
        PlayerPrefs.SetFloat("timelvitembay", 1);
        Run.Game("hit item-bay");
        Assert.Equal(PlayerControl.item.fly, PlayerControl._item);
        Assert.Equal(20, CameraControl.speed);
        Run.Do("wait 1.2");
        Assert.Equal(PlayerControl.item.none, PlayerControl._item);
        Assert.Equal(6, CameraControl.speed);
        Run.Do("hit namcham");
        Assert.True(Run.Active("efnamcham"));
        // The magnet effect is gone after 4 seconds. A pet pickup must then leave a non-normal pet
        // and a time scale of 0 while the pet popup shows. Three seconds later the popup is gone
        // and time runs at 0.9.
        Run.Do("wait 4", "hit itemthu");
        Assert.False(Run.Active("efnamcham"));
        Assert.NotEqual(PlayerControl.thu.nor, PlayerControl._thu);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Run.Active("petpopup"));
        Run.Do("wait 3");
        Assert.Equal(0.9f, Time.timeScale);
        Assert.False(Run.Active("petpopup"));
    }

    [Fact]
    public void StompsBounceAndSideHitsKill()
    {
        Run.Reset();
        Run.Game();
        Assert.Equal("run", Run.Find<SkeletonAnimation>("chong").AnimationName);
        // A jump followed by a collider hit 0.6 s later counts as a stomp. The player bounces
        // upward, the spawned enemy plays Die, and a coinfly clone appears.
        Run.Do("key Space", "wait 0.6", "hit collider");
        Assert.True(Body.velocity.y > 0);
        Assert.Equal("Die", Run.Find<SkeletonAnimation>("enemy(Clone)").AnimationName);
        Assert.True(Run.Active("coinfly(Clone)"));
        // A direct hit on enemy must leave the player dead with game over shown one second later.
        Run.Do("hit enemy", "wait 1");
        Assert.True(PlayerControl._isdie);
        Assert.True(Run.Active("gameover"));
    }

    [Fact]
    public void TheCameraAtAChunksEndBringsTheNextAndThePassedOneGoes()
    {
        Run.Reset();
        // Touching the camera's End trigger must place the next chunk clone at x 8.75, compared to
        // two decimals.
        Run.Game("touch Camera End");
        Assert.Equal(8.75f, GameObject.Find("chunk(Clone)").transform.position.x, 2);
        // After the camera leaves End and the map clone passes in and out of it, neither the chunk
        // nor that map clone may remain.
        Run.Do("leave Camera End", "wait 2.5", "hit map", "touch Camera map(Clone)", "leave Camera map(Clone)");
        Assert.Null(GameObject.Find("chunk"));
        Assert.Null(GameObject.Find("map(Clone)"));
    }

    [Fact]
    public void RunningTheMetresOfTodaysMissionPaysItsGold()
    {
        Run.Reset();
        // After half a second the mission reads Run 50 m, with its counter out of 50.
        Run.Game("wait 0.5");
        Assert.Equal("Run 50 m", Run.Label("missionText"));
        Assert.EndsWith(" / 50", Run.Label("missionCount"));
        // Eleven more seconds cover the 50 metres. The mission is then checked, 50 gold is paid
        // and the daily bonus flag is set. Today's date is saved as M/d/yyyy, the same format
        // RuleTests writes to simulate yesterday.
        Run.Do("wait 11");
        Assert.Equal(1, Run.Pref("checkmission"));
        Assert.Equal(50, Run.Pref("gold"));
        Assert.Equal(1, Run.Pref("dailybonuscheck"));
        Assert.Equal(DateTime.Today.ToString("M/d/yyyy"), PlayerPrefs.GetString("daydaily"));
        Assert.Equal("+50 golds", Run.Label("missionreward"));
    }

    [Fact]
    public void ARevivePaysGemsThatGrowWithEachRevive()
    {
        Run.Reset();
        // Hitting obs kills the player. One second later the game over shows a revive cost of 5
        // and a countdown of 5.
        Run.Game("hit obs", "wait 1");
        Assert.True(Run.Active("gameover"));
        Assert.Equal("5", Run.Label("revivecost"));
        Assert.Equal("5", Run.Label("clock"));
        // Reviving clears the death and restores the play panel. Paying 5 gems leaves 5, so this
        // run began with 10.
        Run.Do("tap ButtonControlPlay ReSpawm");
        Assert.False(PlayerControl._isdie);
        Assert.True(Run.Active("play"));
        Assert.Equal(5, Run.Pref("gem"));
        // A second death raises the revive cost to 10.
        Run.Do("hit obs", "wait 1");
        Assert.Equal("10", Run.Label("revivecost"));
    }

    [Fact]
    public void PauseStopsTimeUntilResumedAndHomeLeaves()
    {
        Run.Reset();
        // Escape shows pause and hides play. The road label must not change across a one-second
        // wait, so the run is stopped.
        Run.Game("key Escape");
        Assert.True(Run.Active("pause"));
        Assert.False(Run.Active("play"));
        string road = Run.Label("road");
        Run.Do("wait 1");
        Assert.Equal(road, Run.Label("road"));
        // backtoplay restores a time scale of 0.9, the running speed these tests expect in play.
        Run.Do("tap pause backtoplay");
        Assert.Equal(0.9f, Time.timeScale);
        Assert.True(Run.Active("play"));
        // OnApplicationPause(true), sent through the tap command, must also stop time.
        Run.Do("tap ButtonControlPlay OnApplicationPause true");
        Assert.Equal(0, Time.timeScale);
        Run.Do("tap ButtonControll home");
        Assert.Equal("Home", Application.loadedLevelName);
    }

    [Fact]
    public void ResultsAddBonusesKeepTheBestAndPayTheDailyBonus()
    {
        Run.Reset();
        PlayerPrefs.SetInt("indexbonus", 2);
        PlayerPrefs.SetInt("dailybonuscheck", 1);
        // Slot 2 and an unclaimed daily bonus are preset. Four coinG and a fatal obs, followed by
        // 8 seconds, must land on the results level.
        Run.Game("hit coinG", "hit coinG", "hit coinG", "hit coinG", "hit obs", "wait 8");
        Assert.Equal("Resume", Application.loadedLevelName);
        Assert.Equal(new[] { "13", "4", "Best score: 13" }, new[] { "resultScore", "resultGold", "resultBest" }.Select(Run.Label));
        // The label is parsed after removing "% bonus" and must equal 15 to three decimals.
        Assert.Equal(15, float.Parse(Run.Label("resultScoreBonus").Replace("% bonus", "")), 3);
        Assert.Equal(RoadTextcontrol.RoadCount + "", Run.Label("resultRoad"));
        Assert.Equal(4, Run.Pref("gold"));
        // A new best sets the leaderboard's Chang flag, and the day3 sprite stays disabled.
        Assert.True(LeaderBoadControl.Chang);
        Assert.False(Run.Find<UISprite>("day3").enabled);
        // Collecting the daily bonus adds 300 gold (4 → 304), marks it collected and hides its
        // panel.
        Run.Do("tap daily clickdown");
        Assert.Equal(304, Run.Pref("gold"));
        Assert.Equal(1, Run.Pref("dailybonuscollect"));
        Assert.False(Run.Active("daily"));
    }

    [Fact]
    public void LoginPushesTheBestAndTheBoardShowsIt()
    {
        Run.Reset();
        // The login reads its profile id and names from these environment variables.
        Environment.SetEnvironmentVariable("FB_ID", "1801");
        Environment.SetEnvironmentVariable("FB_FIRST_NAME", "Jobtest");
        Environment.SetEnvironmentVariable("FB_LAST_NAME", "Eighteen");
        PlayerPrefs.SetInt("best", 777);
        // The board is opened before and after logging in, then one game is played through to the
        // results.
        Run.Start("Home", "wait 0.2", "tap ButtonControll LeaderBoard", "tap FacebookInGame LoginFB", "wait 0.2", "tap closeleaderboard click",
            "tap ButtonControll LeaderBoard", "wait 0.2", "tap closeleaderboard click", "tap ButtonControll play", "wait 1", "hit obs", "wait 8");
        Assert.Equal("Resume", Application.loadedLevelName);
        Run.Do("tap ButtonControll home", "wait 0.2", "tap ButtonControll LeaderBoard", "wait 0.2");
        // The board shows the first name plus the last name cut to two letters and an ellipsis.
        // The pushed best of 777 and an avatar texture of width 1 are also expected.
        Assert.Equal("Jobtest Ei...", Run.Label("name0"));
        Assert.Equal("777", Run.Label("score0"));
        Assert.Equal(1, Run.Find<UI2DSprite>("avatar0").sprite2D.texture.width);
        // The same player must also appear among ranks 1 to 10.
        Assert.Contains(Enumerable.Range(1, 10), i => Run.Label("name" + i) == "Jobtest Ei...");
        // A second LoginFB tap logs out and resets best to 0.
        Run.Do("tap FacebookInGame LoginFB");
        Assert.False(FB.IsLoggedIn);
        Assert.Equal(0, Run.Pref("best"));
    }

    [Fact]
    public void AdsShowWhenLoadedReloadAndRetryAfterFailing()
    {
        Run.Reset();
        Run.Start("Logo", "tap SDKManager ShowAds inter1", "tap SDKManager ShowAds inter9", "tap SDKManager TrackScreenView Home");
        string output = Run.Output.ToString();
        Assert.Contains("HandleAdOpened", output);
        // inter1 must report loaded twice, because it loads again after being shown, and inter9
        // must log a failure.
        Assert.Equal(2, Regex.Matches(output, "loaded inter1").Count);
        Assert.Contains("HandleAdFailed", output);
        // The regex requires the SDK start to come before the GA app view anywhere in the log.
        Assert.Matches("SDK: started[\\s\\S]*GA: app view", output);
        Assert.Contains("GA: screen view Home", output);
        // After 5.1 s the failed inter9 has been retried and loaded, and Quit sets the engine's
        // quitting flag.
        Run.Do("wait 5.1", "tap SDKManager Quit");
        Assert.Contains("loaded inter9", Run.Output.ToString());
        Assert.True(Engine.Quitting);
        // A manager with an empty id array must track a screen view without any exception reaching
        // the log.
        SDKManager plain = new GameObject("plainSDK").AddComponent<SDKManager>();
        plain.InterIds = new string[0];
        Run.Do("wait 0.1", "tap plainSDK TrackScreenView Shop");
        Assert.DoesNotContain("Exception", Run.Output.ToString());
    }

    [Fact]
    public void CartoonEffectsStopMoveAndGoAway()
    {
        Run.Reset();
        Run.Start("Demo");
        GameObject fx = GameObject.Find("effect");
        Transform cam = GameObject.Find("Camera").transform, center = GameObject.Find("center").transform;
        Vector3 from = fx.transform.position, seen = cam.position;
        Assert.True(fx.GetComponent<ParticleSystem>().enableEmission);
        // After 3 seconds the effect is inactive, its translate component is disabled and it has
        // moved. The holder object is gone. The camera has moved while keeping its distance to
        // center, to three decimals.
        Run.Do("wait 3");
        Assert.False(fx.activeSelf);
        Assert.False(fx.GetComponent<CFX3_Demo_Translate>().enabled);
        Assert.NotEqual(from, fx.transform.position);
        Assert.Null(GameObject.Find("holder"));
        Assert.NotEqual(seen, cam.position);
        Assert.Equal(Vector3.Distance(seen, center.position), Vector3.Distance(cam.position, center.position), 3);
    }

    [Fact]
    public void InventorySlotsShowTheirItemsAndSwapWithTheCursor()
    {
        Run.Reset();
        Run.Start("Demo");
        Assert.EndsWith(" Sword", Run.Label("labelWeapon"));
        Assert.EndsWith(" Shield", Run.Label("labelShield"));
        // After the two clicks the weapon slot is empty and the shield slot still holds a shield.
        Run.Do("tap slotWeapon OnClick", "tap slotShield OnClick");
        Assert.Equal("", Run.Label("labelWeapon"));
        Assert.EndsWith(" Shield", Run.Label("labelShield"));
        Run.Do("tap slotWeapon OnClick", "tap randomItem OnClick");
        // The last Equipped line in the log names an item and a slot, and that slot's label must
        // show the same item.
        Match last = Regex.Matches(Run.Output.ToString(), @"Equipped (.*) in (\w+)").Last();
        Assert.Equal(last.Groups[1].Value, Run.Label("label" + last.Groups[2].Value));
    }

    [Fact]
    public void FacebookDemoMenusLogAnEventRefreshAndGetALink()
    {
        Run.Reset();
        // Each gui command presses the named button. Without a login, the token refresh must
        // report an error, while the app link request succeeds.
        Run.Start("Demo", "gui Log FB App Event", "gui Refresh Access Token", "gui Get App Link");
        string output = Run.Output.ToString();
        Assert.Contains("FB app event fb_mobile_achievement_unlocked", output);
        Assert.Contains("facebook.com/analytics/local", output);
        Assert.Contains("Error - Not logged in", output);
        Assert.Contains("Success - [url, ]", output);
    }

    [Fact]
    public void RotateTimelineTurnsABoneBetweenKeysBlendedByAlpha()
    {
        Skeleton skeleton = new Skeleton();
        skeleton.bones.Add(new Bone(new BoneData { rotation = 10 }));
        // Two keys are set: 0 at time 0 and 90 at time 1. At 0.25 with alpha 1, the bone's setup
        // rotation is added to the keyed value: 10 + 0.25 · 90 = 32.5.
        RotateTimeline timeline = new RotateTimeline(2);
        timeline.SetFrame(0, 0, 0);
        timeline.SetFrame(1, 1, 90);
        timeline.Apply(skeleton, 0, 0.25f, null, 1);
        Assert.Equal(32.5f, skeleton.bones.Items[0].rotation, 3);
        // At 0.75 the target is 10 + 67.5 = 77.5. Alpha 0.5 moves halfway from the current 32.5:
        // 32.5 + 45 · 0.5 = 55.
        timeline.Apply(skeleton, 0, 0.75f, null, 0.5f);
        Assert.Equal(55f, skeleton.bones.Items[0].rotation, 3);
    }

    [Fact]
    public void WebRequestsCallBackWithTheBodyOrTheError()
    {
        Run.Reset();
        Run.Start("Home");
        string got = null, failed = null, posted = null;
        WWWForm form = new WWWForm();
        form.AddField("index", "pushstat");
        form.AddField("fb_id", "2401");
        form.AddField("fb_name", "Poster");
        form.AddField("param_score", "24");
        // Each callback joins the success flag with the body, so results read as True followed by
        // the body, or False followed by the error.
        WebRequest.Post("http://lb.leaderboard.example/index.php", form, (ok, body) => posted = ok + body);
        // The post is given 0.1 s before the list is requested, so the list already holds the
        // posted score of 24.
        Run.Do("wait 0.1");
        WebRequest.Get("http://lb.leaderboard.example/index.php?index=listtop&fb_id=2401&start=0&tonumber=10&order=-1", (ok, body) => got = ok + body);
        WebRequest.Get("http://lb.leaderboard.example/nothing", (ok, body) => failed = ok + body);
        Run.Do("wait 0.1");
        Assert.Equal("True{\"status\":\"ok\"}", posted);
        Assert.StartsWith("True{\"score\":{\"player\":{\"fb_id\":\"2401\",\"fb_name\":\"Poster\",\"score\":24,", got);
        Assert.Equal("False404 Not Found", failed);
    }
}
