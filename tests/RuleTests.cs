// The rules, branches and error paths that the jobs rest on, related cases grouped.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Facebook.Unity;
using Spine;
using UnityEngine;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// These helpers read several labels or prefs in the order given, ready for comparison with an
    /// expected array.
    /// </summary>
    static string[] Labels(params string[] names) { return names.Select(Run.Label).ToArray(); }
    static int[] Prefs(params string[] keys) { return keys.Select(Run.Pref).ToArray(); }

    [Fact]
    public void EnergyRefillStopsAtTenAndAnEmptyTankOpensThePopup()
    {
        Run.Reset();
        PlayerPrefs.SetInt("energy", 9);
        // With 9 energy and a clock two hours back, far more than one refill is due. The count
        // must still stop at 10, and the timer must say energy is full.
        PlayerPrefs.SetString("oriEner", DateTime.Now.AddHours(-2).ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture));
        Run.Start("Home");
        Assert.Equal(new[] { "10/10", " Energy is full." }, Labels("energyText", "energyTimer"));
        // A second case on a fresh reset: with no energy, play stays on Home and opens the energy
        // popup.
        Run.Reset();
        PlayerPrefs.SetInt("energy", 0);
        Run.Start("Home", "tap ButtonControll play", "wait 1");
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.True(Run.Active("energy"));
    }

    [Fact]
    public void TheEnergyTimerShowsSecondsInTwoDigits()
    {
        Run.Reset();
        PlayerPrefs.SetInt("energy", 9);
        Run.Start("Home");
        // With the component disabled, checktime is set by hand. 125 s is 2 · 60 + 5, so the timer
        // must show 2:05 with the seconds in two digits.
        Run.Find<ButtonControll>("ButtonControll").enabled = false;
        ButtonControll.checktime = 125;
        Run.Do("wait 0.1");
        Assert.Equal("+ 1 in 2:05", Run.Label("energyTimer"));
    }

    [Fact]
    public void TheEnergyClockIsSavedInOneFormatWhateverTheLanguage()
    {
        Run.Reset();
        PlayerPrefs.SetInt("energy", 3);
        Run.Start("Home");
        // The clock is saved under French culture. The ParseExact below throws unless the stored
        // text is in the invariant format, and the log must hold no FormatException.
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        Run.Do("tap ButtonControll home", "wait 0.1");
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        DateTime.ParseExact(PlayerPrefs.GetString("oriEner"), "ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture);
        Assert.DoesNotContain("FormatException", Run.Output.ToString());
    }

    [Fact]
    public void ASavedGoldAmountSurvivesAStartFromLogo()
    {
        Run.Reset();
        PlayerPrefs.SetInt("gold", 250);
        // Gold set before the logo level must still read 250 once Home loads three seconds later.
        Run.Start("Logo", "wait 3");
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.Equal("250", Run.Label("goldText"));
    }

    [Fact]
    public void BuyingEnergyShortOfGemsIsRefused()
    {
        Run.Reset();
        PlayerPrefs.SetInt("energy", 0);
        PlayerPrefs.SetInt("gem", 16);
        // 16 gems is one short of the 17-gem price, so energy and gems stay as they were and the
        // gem shop opens.
        Run.Start("Home", "tap ButtonControll play", "tap buttonbuyEnergy click");
        Assert.Equal(new[] { 0, 16 }, Prefs("energy", "gem"));
        Assert.True(Run.Active("gemshop"));
    }

    [Fact]
    public void GameSettingsTweenWhileTimeIsStopped()
    {
        Run.Reset();
        // In the paused game the settings panel tweens to full scale within half a second. Closing
        // it shows play again while the time scale stays 0.
        Run.Game("key Escape", "tap ButtonControlPlay settingbutton", "wait 0.5");
        Assert.Equal(1, GameObject.Find("settings").transform.localScale.x, 3);
        Run.Do("tap ButtonControlPlay SETTINGPANELOFF", "wait 0.5");
        Assert.False(Run.Active("settings"));
        Assert.True(Run.Active("play"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void APaidGemPackAddsItsGems()
    {
        Run.Reset();
        Run.Start("Home");
        // The private static On_Success delegate is read by reflection and invoked with a
        // pot_of_gems purchase, which must leave 235 gems.
        FieldInfo paid = typeof(IAPManager).GetField("On_Success", BindingFlags.Static | BindingFlags.NonPublic);
        ((Action<GooglePurchase>)paid.GetValue(null))(new GooglePurchase { productId = "pot_of_gems" });
        Assert.Equal(235, Run.Pref("gem"));
    }

    [Fact]
    public void TopLevelsShowMaxAndRefuseUpgrades()
    {
        Run.Reset();
        PlayerPrefs.SetInt("gold", 100000);
        PlayerPrefs.SetInt("lvitembay", 5);
        PlayerPrefs.SetInt("lvpet1", 4);
        PlayerPrefs.SetInt("lvnv1", 5);
        // The levels start at or near the top. Across all the pushes and the bonus upgrade only
        // 100000 − 98400 = 1600 gold is spent, and every level ends at 5.
        Run.Start("Shop", "tap lvitembay push", "tap tabpets clickdowm", "tap lvpet1 push", "tap lvpet1 push");
        Assert.Equal("max", Run.Label("pricelvpet1"));
        Run.Do("tap tabcharacters clickdowm", "tap lvnv1 push", "tap upgradebonus click");
        Assert.Equal(new[] { 98400, 5, 5, 5 }, Prefs("gold", "lvitembay", "lvpet1", "lvnv1"));
        // At the top the bonus reads 15%, and both the next bonus and the upgrade price read Max.
        Assert.Equal(new[] { "15%", "Max", "Max" }, Labels("curentbonus", "nextbonus", "upgradeprice"));
        Run.Do("tap tabitems clickdowm");
        Assert.Equal(new[] { "max", "6 / 6" }, Labels("pricelvitembay", "barlvitembay"));
        // At the top the item bar reads 6 / 6, and the fill is exactly 1.
        Assert.Equal(1, Run.Find<UISprite>("filllvitembay").fillAmount);
    }

    [Fact]
    public void CoinsBringARandomBonusWithinAHundred()
    {
        Run.Reset();
        // After 101 plain coins the score must fall between 111 and 101 + 34 · 4 = 237. The
        // treasure count must equal the score, and coin_bonus must play.
        Run.Game(Enumerable.Repeat("hit coin", 101).ToArray());
        Assert.InRange(PlayerControl.score, 111, 101 + 34 * 4);
        Assert.Equal(PlayerControl.score, ManageMap.countTreasure);
        Assert.Contains("play coin_bonus", Run.Output.ToString());
    }

    [Fact]
    public void PetsGildCoinsAheadAndLetTheBlueJumpThrice()
    {
        Run.Reset();
        Run.Game();
        // The pet field is set directly. Within half a second, the green pet must have turned
        // exactly three coin objects into coinG-tagged ones.
        PlayerControl._thu = PlayerControl.thu.green;
        Run.Do("wait 0.5");
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("coinG").Count(c => c.name == "coin"));
        // With the blue pet, the third Space press must still give an upward speed of about 10, to
        // one decimal.
        PlayerControl._thu = PlayerControl.thu.blue;
        Run.Do("key Space", "key Space", "wait 0.5", "key Space");
        Assert.Equal(10, Run.Find<Rigidbody2D>("player").velocity.y, 1);
    }

    [Fact]
    public void InvisibilityEndsOnceAndTheNextPowerUpDoesNotEndItAgain()
    {
        Run.Reset();
        // Invisibility ends after 4 s. Taking fly next must not end it again, so fall_pit is
        // logged once.
        Run.Game("hit item-invi", "wait 4");
        Assert.Equal(PlayerControl.item.none, PlayerControl._item);
        Run.Do("hit item-bay");
        Assert.Equal(PlayerControl.item.fly, PlayerControl._item);
        Assert.Single(Regex.Matches(Run.Output.ToString(), "play fall_pit"));
    }

    [Fact]
    public void ObstaclesSpareTheBigAndPetRidersButFireAndFallingOffKill()
    {
        Run.Reset();
        // While big, hitting obs removes the obstacle and spawns a coinfly instead of killing the
        // player.
        Run.Game("hit item-big", "hit obs");
        Assert.False(PlayerControl._isdie);
        Assert.False(Run.Active("obs(Clone)"));
        Assert.True(Run.Active("coinfly(Clone)"));
        // After big ends, a pet rider hitting obs loses the pet and lives.
        Run.Do("wait 5", "hit itemthu", "wait 3", "hit obs");
        Assert.False(PlayerControl._isdie);
        Assert.Equal(PlayerControl.thu.nor, PlayerControl._thu);
        // danlua spawns a warning and kills the player, whatever the earlier checks left standing.
        Run.Do("hit danlua");
        Assert.True(Run.Active("warning(Clone)"));
        Assert.True(PlayerControl._isdie);
        Run.Reset();
        Run.Game();
        // In a fresh game, dropping the player 10 units must kill within 0.1 s.
        GameObject.Find("player").transform.position += Vector3.down * 10;
        Run.Do("wait 0.1");
        Assert.True(PlayerControl._isdie);
    }

    [Fact]
    public void HomeGroundWrapsAheadAndTheBackgroundScrolls()
    {
        Run.Reset();
        Run.Start("Home", "wait 3");
        Assert.True(GameObject.Find("ground0").transform.position.x > 0);
        Assert.True(Run.Find<MeshRenderer>("background").material.mainTextureOffset.x > 0);
    }

    [Fact]
    public void MissionsCountOnlyTheirOwnKind()
    {
        Run.Reset();
        // Under mission 4 a plain coin leaves the count at 9. The next coinG completes it, sets
        // checkmission and pays 10 gold.
        PlayerPrefs.SetInt("mission", 4);
        PlayerPrefs.SetInt("countmission", 9);
        Run.Game("hit coin");
        Assert.Equal(9, Run.Pref("countmission"));
        Run.Do("hit coinG");
        Assert.Equal(new[] { 1, 10 }, Prefs("checkmission", "gold"));
        Run.Reset();
        // Under mission 7 with a count of 2, a coinG followed by a stomp completes it and pays 30
        // gold.
        PlayerPrefs.SetInt("mission", 7);
        PlayerPrefs.SetInt("countmission", 2);
        Run.Game("hit coinG", "key Space", "wait 0.6", "hit collider");
        Assert.Equal(new[] { 1, 30 }, Prefs("checkmission", "gold"));
    }

    [Fact]
    public void ANewDayBringsTheNextMissionAndBonusSlotAndTheFileKeepsThem()
    {
        // PLAYERPREFS names a file of tab-separated type, key and value lines, which the game
        // reads at start and writes back.
        string file = Path.GetTempFileName(), yesterday = DateTime.Today.AddDays(-1).ToString("M/d/yyyy");
        File.WriteAllLines(file, new[] { "int\tmission\t8", "int\tcheckmission\t1", "int\tcountmission\t5", "int\tdailybonuscheck\t1",
            "int\tdailybonuscollect\t1", "int\tindexbonus\t4", "string\tdaydaily\t" + yesterday });
        Run.Reset();
        Environment.SetEnvironmentVariable("PLAYERPREFS", file);
        Run.Start("Home");
        // A mission that was checked yesterday at 8 must show mission 1 (Run 50 m). Bonus slot 4
        // must drop to 0, and both values must be written back to the file.
        Assert.Equal("Run 50 m", Run.Label("missionText"));
        Assert.Equal(0, MainstartControl.indexbonus);
        Assert.Contains("int\tmission\t1", File.ReadAllLines(file));
        Assert.Contains("int\tindexbonus\t0", File.ReadAllLines(file));
        // With today's date, checked mission 2 must stay as it is and show Run 100 m.
        File.WriteAllLines(file, new[] { "int\tmission\t2", "int\tcheckmission\t1", "string\tdaydaily\t" + DateTime.Today.ToString("M/d/yyyy") });
        Run.Reset();
        Environment.SetEnvironmentVariable("PLAYERPREFS", file);
        Run.Start("Home");
        Assert.Equal("Run 100 m", Run.Label("missionText"));
        Assert.Equal(new[] { 2, 1 }, Prefs("mission", "checkmission"));
    }

    [Fact]
    public void TheCallToGemHoldsTheCountdownThenTheResultsCome()
    {
        Run.Reset();
        PlayerPrefs.SetInt("gem", 4);
        // With 4 gems the revive cost of 5 can't be paid. The call-to-gem popup shows while the
        // player stays dead in Game, and closing it lets the results load within 7 s.
        Run.Game("hit obs", "wait 1", "tap ButtonControlPlay ReSpawm", "wait 6");
        Assert.True(Run.Active("calltogem"));
        Assert.True(PlayerControl._isdie);
        Assert.Equal("Game", Application.loadedLevelName);
        Run.Do("tap closecalltogem click", "wait 7");
        Assert.Equal("Resume", Application.loadedLevelName);
    }

    [Fact]
    public void ResultsApplyTheStoredBonusesAndKeepAHigherBest()
    {
        Run.Reset();
        // Score 1000 with 20% + 10% gives 1300, and gold 200 with 5% + 10% gives 230, added to the
        // stored 7 for 237. The best of 5000 is higher, so it is kept and Chang stays false.
        foreach (var p in new[] { ("bonusscorenv", 20), ("bonusscorepet", 10), ("bonusgoldnv", 5), ("bonusgoldpet", 10), ("best", 5000), ("gold", 7) })
            PlayerPrefs.SetInt(p.Item1, p.Item2);
        PlayerControl.score = 1000;
        PlayerControl.gold = 200;
        RoadTextcontrol.RoadCount = 42;
        Run.Start("Resume");
        Assert.Equal(new[] { "1300", "230", "42", "Best score: 5000" }, Labels("resultScore", "resultGold", "resultRoad", "resultBest"));
        // Each bonus label is parsed after removing "% bonus" and rounded to three decimals before
        // comparing.
        Assert.Equal(new[] { 30f, 15f }, Labels("resultScoreBonus", "resultGoldBonus").Select(l => (float)Math.Round(float.Parse(l.Replace("% bonus", "")), 3)));
        Assert.Equal(237, Run.Pref("gold"));
        Assert.False(LeaderBoadControl.Chang);
        Assert.False(Run.Active("daily"));
    }

    [Fact]
    public void LoginWithoutAProfileFailsAndAShortBoardStillLoads()
    {
        Run.Reset();
        Run.Start("Logo");
        // A single entry is pushed to the board before the reset; the null callback ignores the
        // reply.
        WebRequest.Get("http://lb.leaderboard.example/index.php?index=pushstat&fb_id=1301&fb_name=Shortboard&param_score=13", null);
        Run.Do("wait 0.1");
        Run.Reset();
        // Without a profile the login fails. The short board must still list that entry within
        // ranks 1 to 9, and leave name0 and name10 empty.
        Run.Start("Home", "tap ButtonControll LeaderBoard", "tap FacebookInGame LoginFB", "tap closeleaderboard click", "tap ButtonControll LeaderBoard");
        Assert.Contains("Login failed", Run.Output.ToString());
        Assert.False(FB.IsLoggedIn);
        Assert.Contains(Enumerable.Range(1, 9), i => Run.Label("name" + i) == "Shortboard");
        Assert.Equal(new[] { "", "" }, Labels("name0", "name10"));
    }

    [Fact]
    public void AFirstLoginOnAnEmptyBoardPushesTheBest()
    {
        Run.Reset();
        // The private static board dictionary is read by reflection and cleared under a lock on
        // it. The login for 1102 then finds no entry, pushes the best of 321, and that entry
        // appears first in the list.
        var board = (IDictionary)typeof(LeaderboardServer).GetField("board", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        lock (board) board.Clear();
        Environment.SetEnvironmentVariable("FB_ID", "1102");
        PlayerPrefs.SetInt("best", 321);
        Run.Start("Home", "wait 0.2", "tap ButtonControll LeaderBoard", "tap FacebookInGame LoginFB", "wait 0.2");
        Assert.True(board.Contains("1102"));
        Assert.Equal(321, GetLeaderBoardControl.Instance._listUser[0].score);
    }

    [Fact]
    public void RotateTimelineWaitsForItsFirstKeyWrapsAcross360AndHoldsPastItsLast()
    {
        Skeleton skeleton = new Skeleton();
        skeleton.bones.Add(new Bone(new BoneData()));
        RotateTimeline timeline = new RotateTimeline(2);
        // The keys are 350 at time 1 and 10 at time 2. At 0.5, before the first key, the bone
        // keeps 0. At 1.25 the shorter turn from 350 to 10 is +20, so 350 + 0.25 · 20 = 355, read
        // as −5. At 5, past the last key, it holds 10.
        timeline.SetFrame(0, 1, 350);
        timeline.SetFrame(1, 2, 10);
        timeline.Apply(skeleton, 0, 0.5f, null, 1);
        Assert.Equal(0, skeleton.bones.Items[0].rotation);
        timeline.Apply(skeleton, 0, 1.25f, null, 1);
        Assert.Equal(-5, skeleton.bones.Items[0].rotation, 3);
        timeline.Apply(skeleton, 0, 5, null, 1);
        Assert.Equal(10, skeleton.bones.Items[0].rotation, 3);
    }
}
