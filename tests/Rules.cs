/*
 * Tests the game rules that branch: score-to-rank thresholds, the combo rate cap, achievement
 * tiers and unlocks, enemy spawn invincibility, countdown beeps, the touch band, the mouth-open
 * ratio and the node chain. Most tests start the game through Play.Round or Play.Title, step
 * frames with the device and then read shared or static state, so the tests must run one at a
 * time.
 */
using System.Linq;
using GooglePlayGames;
using SonyMobile.AREffect.Theme.Unity;
using UnityEngine;
using Xunit;

/// <summary>The rules with real branches that the jobs rest on.</summary>
public class Rules
{
    [Fact]
    public void ScoreToRankThresholds()
    {
        // Each rank begins exactly at its threshold (5000, 7500, 10000), and one point less falls
        // into the rank below.
        Assert.Equal(ScoreToRank.Rank.Bad, ScoreToRank.GetRank(4999));
        Assert.Equal(ScoreToRank.Rank.Almost, ScoreToRank.GetRank(5000));
        Assert.Equal(ScoreToRank.Rank.Almost, ScoreToRank.GetRank(7499));
        Assert.Equal(ScoreToRank.Rank.Normal, ScoreToRank.GetRank(7500));
        Assert.Equal(ScoreToRank.Rank.Normal, ScoreToRank.GetRank(9999));
        Assert.Equal(ScoreToRank.Rank.Good, ScoreToRank.GetRank(10000));
    }

    [Fact]
    public void ComboRateGrowsWithTheChainAndStopsAtTwenty()
    {
        Play.Round();
        var combo = GameLevel.sharedGameLevel().comboManager;
        // Resetting the chain makes the first Combo call below the first link.
        combo.CutCombo();
        // Each call adds one link with base 5 and returns the rate, and 25 calls go past the cap.
        var rates = Enumerable.Range(0, 25).Select(i => combo.Combo(Vector3.zero, 5)).ToArray();
        Assert.Equal(5, rates[0]);
        // The twentieth link reaches 100, and the twenty-fifth is still 100.
        Assert.Equal(100, rates[19]);
        Assert.Equal(100, rates[24]);
    }

    [Fact]
    public void AchievementTiersComboThresholdsAndBombCounts()
    {
        Play.Title();
        // Signing in again leaves Social.Active as a PlayGamesPlatform, whose recorded steps and
        // progress the asserts read.
        GPGManager.SignOut();
        GPGManager.SignIn(null);
        var platform = (PlayGamesPlatform)Social.Active;
        var achieve = AchieveManager.SharedInstance;
        achieve.IncrementScore(249);
        // Expected steps per tier for the same 249 points, in tier order.
        Assert.Equal(new[] { 49, 24, 4, 2 }, new[] { "BEGINNER", "SEMIPROFESSIONAL", "PROFESSIONAL", "WORLD_CLASS" }.Select(t => platform.steps["YOUR_ACHIEVEMENT_ID_" + t]));
        achieve.ReportComboNum(129);
        achieve.ReportComboNumWithBack(100);
        // After these two reports, COOL_COMBO is recorded and EVEN_COMBO is not.
        Assert.False(platform.progress.ContainsKey("YOUR_ACHIEVEMENT_ID_EVEN_COMBO"));
        Assert.True(platform.progress.ContainsKey("YOUR_ACHIEVEMENT_ID_COOL_COMBO"));
        achieve.OnExcellentWithBomb(3);
        // Three bombs add no entry, so only the combo entry stays.
        Assert.Single(platform.progress);
        achieve.OnExcellentWithBomb(2);
        Assert.True(platform.progress.ContainsKey("YOUR_ACHIEVEMENT_ID_A_CLEAN_SWEEP"));
        achieve.OnExcellentWithBomb(0);
        Assert.True(platform.progress.ContainsKey("YOUR_ACHIEVEMENT_ID_ZEUS_CURSE"));
        Assert.False(platform.progress.ContainsKey("YOUR_ACHIEVEMENT_ID_ULTRA_EXCELLENT"));
    }

    [Fact]
    public void EnemyIsInvincibleJustAfterSpawningAndAnInstantKillScoresNothing()
    {
        var device = Play.Round();
        var level = GameLevel.sharedGameLevel();
        var uni = Object.FindObjectsOfType(typeof(Uni)).Cast<Uni>().First(u => !(u is BossUni));
        // The unit dies at once, and the frames run until it has respawned with positive life.
        uni.Damage(int.MaxValue, 1, 0.5f, true);
        while (uni.RemainLife <= 0) device.Frame();
        uni.Damage(1);
        // Damage just after the spawn is ignored.
        Assert.Equal(uni.life, uni.RemainLife);
        device.Frame();
        device.Frame();
        device.Frame();
        // Three frames later the same damage counts.
        uni.Damage(1);
        Assert.Equal(uni.life - 1, uni.RemainLife);
        var score = level.GetScore();
        uni.Damage(int.MaxValue, 0, 1.5f, true);
        Assert.True(uni.RemainLife < 0);
        Assert.False(uni.collider.enabled);
        // A kill with these arguments disables the collider but leaves the score unchanged.
        Assert.Equal(score, level.GetScore());
    }

    [Fact]
    public void TimerBeepsOncePerSecondForTheLastFiveSecondsButNotAtZero()
    {
        Play.Round();
        var timer = GameLevel.sharedGameLevel().remainTimeHUD;
        Engine.sounds.Clear();
        // These eight updates, some within one second of each other and ending at 0, should give
        // three beeps.
        foreach (var t in new[] { 6f, 5.5f, 5f, 4.9f, 4f, 3.2f, 0.5f, 0f }) timer.SetRemainTime(t, 30);
        Assert.Equal(3, Play.Sounds("countdown"));
    }

    [Fact]
    public void TouchDownCountsOnlyANewPressInsideTheCentralBand()
    {
        new Device(Play.NewPrefs(true));
        Input.held = true;
        foreach (var x in new[] { 347f, 348f, 732f, 733f })
        {
            Input.mousePosition = new Vector3(x, 100, 0);
            // Only x from 348 to 732 counts, so 347 and 733 fall outside.
            Assert.Equal(x == 348f || x == 732f, TouchTest.CheckTouchDown());
        }
        Input.held = false;
        Assert.False(TouchTest.CheckTouchDown());
    }

    [Fact]
    public void MouthCountsAsOpenOutsideTheClosedRatioBand()
    {
        var device = Play.Round();
        // With height 1, widths from 0.1 to 0.175 read as closed, and widths outside that read as
        // open.
        foreach (var (width, open) in new[] { (0.099f, true), (0.1f, false), (0.175f, false), (0.176f, true) })
        {
            Assert.Equal(open, Mouth(1, width));
        }
        // A zero height reads as open, even with a width inside the band.
        Assert.True(Mouth(0, 0.14f));
    }

    /// <summary>Shows the camera a mouth of that height pair (points 0, 4) and width pair (points 2, 6).</summary>
    static bool Mouth(float height, float width)
    {
        var points = new[] { new Vector3(-height / 2, 0), Vector3.zero, new Vector3(0, width / 2), Vector3.zero, new Vector3(height / 2, 0), Vector3.zero, new Vector3(0, -width / 2), Vector3.zero };
        Device.Client.RecognitionResult.Faces[0] = new AREffectClient.Face { MouthRegion = points.Select(p => new AREffectClient.Face.RegionPoint { Position = p }).ToArray() };
        // One frame lets the controller read the new face and set openedMouth.
        Engine.Frame(Device.FrameTime);
        return RegionPointController.openedMouth;
    }

    [Fact]
    public void NodeChainKeepsOneNodeAndTheFinishNodePassesOnByItself()
    {
        var device = Play.Round();
        GameLevel.sharedGameLevel().ChangeNode(2);
        // After 1.4 s the play node is gone and the finish node is shown, and 0.2 s later the
        // finish node has given way to the score view without any input.
        device.Wait(1.4f);
        Assert.Null(Play.Find<PlayNode>());
        Assert.NotNull(Play.Find<FinishNode>());
        device.Wait(0.2f);
        Assert.Null(Play.Find<FinishNode>());
        Assert.NotNull(Play.Find<ScoreViewNode>());
    }
}
