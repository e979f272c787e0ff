/*
 * Each test builds a Device over a prefs file from Play.NewPrefs, drives it with text commands
 * through Do, and lets time pass with Wait or with single frames through Frame. It then checks
 * level numbers, scene objects, saved prefs, Java calls, analytics hits and platform progress.
 * AndroidJavaObject.calls is static, so tests count it first and inspect only the later entries.
 */
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the program as GameManager and the scenes join it.</summary>
public class Jobs
{
    [Fact]
    public void FirstStartAsksForTheTermsAndASecondStartSkipsThem()
    {
        // The first start holds level 0 and asks Java for the terms dialog with False; accepting
        // moves on to level 2.
        var prefs = Play.NewPrefs(false);
        var calls = AndroidJavaObject.calls.Count;
        var device = new Device(prefs);
        device.Wait(0.5f);
        Assert.Equal(0, Play.Level);
        Assert.Contains(AndroidJavaObject.calls.Skip(calls), c => c.EndsWith("showTermsDialog(False)"));
        device.Do("dialog accept");
        device.Wait(0.2f);
        Assert.Equal(2, Play.Level);
        Assert.True(TermsDialogManager.Accepted);
        device.Do("quit");
        // Quitting saves the acceptance as the prefs line TermsAccepted, a tab, then 1.
        Assert.Contains("TermsAccepted\t1", File.ReadAllLines(prefs));

        // A second start on the same file reaches level 2 with no new Java call, so the dialog is
        // skipped; declining on a fresh file quits.
        calls = AndroidJavaObject.calls.Count;
        new Device(prefs).Wait(0.2f);
        Assert.Equal(2, Play.Level);
        Assert.Equal(calls, AndroidJavaObject.calls.Count);

        new Device(Play.NewPrefs(false)).Do("dialog decline");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void TitleOpensTheHowToBoardATapClosesItAndStartingNeedsAFace()
    {
        var device = Play.Title();
        var board = Play.Find<ScoreBoard>();
        var start = GameObject.Find("TapToStart");
        device.Do("click HowToButton");
        device.Wait(1);
        Assert.True(board.Opened);
        Assert.False(start.activeSelf);
        // With the board open TapToStart is hidden, and a click forced onto it inside a frame
        // still leaves level 2.
        device.Frame(() => Engine.Click(start));
        Assert.Equal(2, Play.Level);
        device.Do("tap 540 960");
        device.Wait(1);
        Assert.False(board.Opened);
        // Without a face TapToStart hides again and a forced click does nothing; only face on plus
        // a click reaches level 3.
        device.Do("face off");
        Assert.False(start.activeSelf);
        device.Frame(() => Engine.Click(start));
        Assert.Equal(2, Play.Level);
        device.Do("face on");
        device.Do("click TapToStart");
        Assert.Equal(3, Play.Level);
    }

    [Fact]
    public void GamesServiceSignsInAndOutAndShowsAchievementsAndLeaderboard()
    {
        var device = Play.Title();
        // hits is taken once, and each check reads its last entry, which the preceding click
        // added.
        var hits = GoogleAnalyticsV3.getInstance().hits;
        device.Do("click SignOutButton");
        device.Wait(0.1f);
        Assert.False(Social.localUser.authenticated);
        // Unlocking while signed out leaves progress empty; after sign-in the same call records
        // 100.
        GPGManager.UnlockAchievement("a");
        Assert.Empty(((PlayGamesPlatform)Social.Active).progress);
        device.Do("click SignInButton");
        device.Wait(0.1f);
        Assert.True(GPGManager.Authenticated);
        Assert.Equal("サインイン", hits.Last().action);
        GPGManager.UnlockAchievement("a");
        Assert.Equal(100, ((PlayGamesPlatform)Social.Active).progress["a"]);
        device.Do("click AchievementsButton");
        Assert.Equal("Achievement", hits.Last().label);
        device.Do("click LeaderboardButton");
        Assert.Equal("Leaderboard", hits.Last().label);
    }

    [Fact]
    public void ARoundScoresShotsWithCombosCutsOnTheLineThrowsThreeBombsAndPausesWithoutAFace()
    {
        var device = Play.Round();
        var level = GameLevel.sharedGameLevel();
        var stats = TempGameStats.SharedInstance;
        device.Do("mouth open");
        device.Wait(4);
        Assert.True(stats.GetbustPink() + stats.GetbustBlue() + stats.GetbustYellow() > 0);
        Assert.True(level.GetScore() > 0);

        device.Do("mouth closed");
        device.Wait(6.5f);
        Uni[] unis;
        while ((unis = Object.FindObjectsOfType(typeof(Uni)).Cast<Uni>().Where(u => u.RemainLife > 0 && !(u is BossUni)).ToArray()).Length < 3) device.Frame();
        var score = level.GetScore();
        var killedAt = unis[0].transform.position;
        unis[0].Damage(int.MaxValue, 1, 0.5f, true);
        unis[1].Damage(int.MaxValue, 1, 0.5f, true);
        // The second kill counts double during the combo: with scores of 100 and 50 the level
        // score rises by 200, give or take 1.
        Assert.InRange(level.GetScore(), score + unis[0].score + 2 * unis[1].score - 1, score + unis[0].score + 2 * unis[1].score + 1);
        var combo = level.comboManager.comboHUD.anchor.gameObject;
        Assert.True(combo.activeSelf);
        score = level.GetScore();
        var damaged = stats.GetDamaged();
        // A Uni moved to x -0.4 at the standard depth damages the player on the next frame,
        // lowering the score and hiding the combo display.
        unis[2].transform.position = new Vector3(-0.4f, 0, Constants.StandardZ);
        device.Frame();
        Assert.True(stats.GetDamaged() > damaged);
        Assert.True(level.GetScore() < score);
        Assert.False(combo.activeSelf);
        GameObject particle;
        while ((particle = GameObject.Find("KillParticle(Clone)")) == null) device.Frame();
        Assert.Equal(killedAt.x, particle.transform.position.x, 3);
        Assert.Equal(killedAt.y, particle.transform.position.y, 3);
        Assert.All(Object.FindObjectsOfType(typeof(MeshCollider)), c => Assert.True(((Collider)c).transform.localScale.y > 0));

        Engine.sounds.Clear();
        // Four taps throw only three bombs: the count ends at 0 and three throw sounds play.
        for (int i = 0; i < 4; i++) device.Do("tap 540 960");
        Assert.Equal(0, level.bombNum);
        Assert.Equal(3, stats.GetRemainBombNum());
        Assert.Equal(3, Play.Sounds("bomb-throw"));
        device.Wait(0.5f);
        Assert.Equal("0", Play.Text("Bombs"));

        // Losing the face pauses the round: the Time text holds over two seconds and ShowYourFace
        // appears.
        device.Do("face off");
        Assert.True(Pauser.pausing());
        var time = Play.Text("Time");
        device.Wait(2);
        Assert.Equal(time, Play.Text("Time"));
        Assert.NotNull(GameObject.Find("ShowYourFace"));
        device.Do("face on");
        Assert.False(Pauser.pausing());
    }

    [Fact]
    public void ResultRanksReportsAndGoesToThePrizeLevel()
    {
        var device = Play.Round();
        var platform = (PlayGamesPlatform)Social.Active;
        device.Do("camera back");
        device.Wait(11);
        var boss = Play.Find<BossUni>();
        var pink = TempGameStats.SharedInstance.GetbustPink();
        // A boss kill adds nothing to the pink bust count, and the boss object is inactive 16
        // seconds later.
        boss.Damage(int.MaxValue, 1, 0.5f, true);
        Assert.Equal(pink, TempGameStats.SharedInstance.GetbustPink());
        device.Wait(16);
        Assert.False(boss.gameObject.activeSelf);
        device.Wait(2.5f);
        // DefeatEnemy with 20000 then leads to an Excellent label, the super-expert achievement at
        // 100, a back-camera score of at least 10000, and level 7.
        GameLevel.sharedGameLevel().DefeatEnemy(Vector3.zero, 20000);
        device.Wait(8);
        Assert.Equal("Excellent", GoogleAnalyticsV3.getInstance().hits.Last(h => h.label != null).label);
        Assert.Equal(100, platform.progress["YOUR_ACHIEVEMENT_ID_SUPER_EXPERT"]);
        Assert.True(platform.scores["YOUR_BACK_CAMERA_LEADERBOARD_ID"] >= 10000);
        Assert.Equal(7, Play.Level);
        device.Wait(2.1f);
        Assert.Equal("Tap to continue", Play.Text("Continue"));
        device.Do("tap 540 960");
        Assert.Equal(2, Play.Level);

        // A front-camera round reaches level 4 within 38 seconds and reports a front-camera score;
        // a tap then goes to level 3.
        device.Do("camera front");
        device.Do("click TapToStart");
        device.Wait(38);
        Assert.Equal(4, Play.Level);
        Assert.True(platform.scores.ContainsKey("YOUR_FRONT_CAMERA_LEADERBOARD_ID"));
        device.Do("tap 540 960");
        Assert.Equal(3, Play.Level);
    }

    [Fact]
    public void MenuButtonShowsAndHidesTheSubMenuAndItsButtonsWork()
    {
        var device = Play.Title();
        var calls = AndroidJavaObject.calls.Count;
        device.Do("menu");
        device.Wait(0.1f);
        Assert.True(MenuUI.IsMenuVisible);
        Assert.NotNull(GameObject.Find("MenuSignOutButton"));
        device.Do("menu");
        device.Wait(0.1f);
        Assert.False(MenuUI.IsMenuVisible);
        // GameObject.Find skips inactive objects, so null means SubMenu is hidden or gone.
        Assert.Null(GameObject.Find("SubMenu"));

        device.Do("menu");
        device.Do("click TermsButton");
        Assert.Null(GameObject.Find("SubMenu"));
        Assert.True(MenuUI.IsMenuVisible);
        device.Do("dialog accept");
        device.Do("menu");
        device.Do("click LegalButton");
        Assert.True(MenuUI.IsMenuVisible);
        device.Do("dialog accept");
        // Splitting on dots drops the class name; opened from the menu, the terms dialog gets
        // True, where the first start passed False.
        Assert.Equal(new[] { "showTermsDialog(True)", "showRegalDialog()" }, AndroidJavaObject.calls.Skip(calls).Select(c => c.Split('.').Last()));
        device.Do("menu");
        device.Do("click MenuOutside");
        Assert.False(MenuUI.IsMenuVisible);
        device.Do("menu");
        device.Do("click MenuSignOutButton");
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void StatsStoreKeepsItsValuesInPlayerPrefsAcrossInit()
    {
        // The second Init must read back what the first session saved: 2, the -5 kept by
        // SetMaxWithCheck, and 0 for the untouched score.
        new Device(Play.NewPrefs(true));
        var store = StatsStore.SharedInstance;
        store.Init();
        ((StatsStore.IncrementStats)store.GetStats(StatsStore.STATS_PLAY)).Increment(2);
        ((StatsStore.MaxStats)store.GetStats(StatsStore.STATS_MAXCOMBO)).SetMaxWithCheck(-5);
        store.Init();
        Assert.Equal(2, store.GetStats(StatsStore.STATS_PLAY).CurrentValue);
        Assert.Equal(-5, store.GetStats(StatsStore.STATS_MAXCOMBO).CurrentValue);
        Assert.Equal(0, store.GetStats(StatsStore.STATS_SCORE).CurrentValue);
    }

    [Fact]
    public void SampleSceneTurnsTheHouseDragsOverTheGroundAndResets()
    {
        var device = new Device(Play.NewPrefs(true));
        device.Do("scene sample");
        var house = GameObject.Find("House").transform;
        var music = Play.Find<AudioSource>();
        Assert.True(music.isPlaying);
        device.Do("tap 540 960");
        // A tap at 540 960 turns the house to 90 degrees about y, and a drag to x 700 moves it
        // right while it stays at height 0.
        Assert.Equal(90, house.localRotation.eulerAngles.y, 1);
        device.Do("drag 540 960 700 960");
        Assert.True(house.position.x > 1);
        Assert.Equal(0, house.position.y, 3);
        // A tap at 540 508 resets the house and stops the music.
        device.Do("tap 540 508");
        Assert.Equal(Vector3.zero, house.position);
        Assert.Equal(0, house.localRotation.eulerAngles.y, 1);
        Assert.False(music.isPlaying);
        Assert.Equal(4, Object.FindObjectsOfType(typeof(Renderer)).Count(r => r.name == "Landmark(Clone)"));
        // A landmark count of 0, set inside a frame, shrinks all four landmark renderers to zero
        // scale.
        device.Frame(() => Device.Client.RecognitionResult.LandmarkCount = 0);
        Assert.All(Object.FindObjectsOfType(typeof(Renderer)).Where(r => r.name == "Landmark(Clone)"), r => Assert.Equal(Vector3.zero, ((Renderer)r).transform.localScale));

        var fairy = GameObject.Find("Fairy").transform;
        // For 3600 frames the fairy stays within x -2.1 to 2.1 and z 0.9 to 5.1.
        for (int i = 0; i < 3600; i++)
        {
            device.Frame();
            Assert.InRange(fairy.position.x, -2.1f, 2.1f);
            Assert.InRange(fairy.position.z, 0.9f, 5.1f);
        }
    }

    [Fact]
    public void ReadyNodeCountsDownAndPassesToTheNextNode()
    {
        var device = Play.Round();
        var level = GameLevel.sharedGameLevel();
        Engine.sounds.Clear();
        // ChangeNode(0) shows the countdown: 3 after 0.1 seconds and 1 two seconds later, then
        // PlayNode replaces ReadyNode, with three countdown sounds in all.
        level.ChangeNode(0);
        device.Wait(0.1f);
        Assert.Equal("3", Play.Text("Count"));
        device.Wait(2);
        Assert.Equal("1", Play.Text("Count"));
        device.Wait(1);
        Assert.NotNull(Play.Find<PlayNode>());
        Assert.Null(Play.Find<ReadyNode>());
        Assert.Equal(3, Play.Sounds("countdown"));
    }
}
