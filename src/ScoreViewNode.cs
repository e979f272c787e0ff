/*
 * The result node. On its first step it fades the overlay out and reports the final score to
 * analytics, achievements and the leaderboard. OnFadeOutEnd plays a drum, spawns the effect for
 * the rank, starts the score counter and gauge, and schedules FadeIn after duration seconds. A tap
 * at any time cancels that timer and finishes the game at once, through GameLevel.Finish.
 */
using UnityEngine;

public class ScoreViewNode : Node
{
    public GameObject badEffect;
    public GameObject almostEffect;
    public GameObject normalEffect;
    public GameObject goodEffect;
    public ScoreInterpolator scoreEffect;

    public float duration = 4f;
    public ScreenOverlayQuad screenOverlayQuad;
    public Gauge2 gage;
    public AudioClip drumSe;
    /// <summary>
    /// Seconds spent in this node. Zero marks the first step.
    /// </summary>
    private float spendTime = 0f;

    public override void DoNode()
    {
        // Runs the fade-out and the report once, on the first step.
        if (spendTime == 0)
        {
            screenOverlayQuad.FadeOut();
            Report();
        }

        if (TouchTest.CheckTouchDown())
        {
            // Stops the scheduled FadeIn so the result screen does not fade again after the game
            // has finished.
            CancelInvoke();
            OnFadeInEnd();
        }

        spendTime += Time.deltaTime;
    }

    public void OnFadeInEnd()
    {
        // Leaves for the next level, based on the score's rank.
        GameLevel.sharedGameLevel().Finish();
    }

    public void OnFadeOutEnd()
    {
        AudioSource.PlayClipAtPoint(drumSe, transform.position);
        GameObject preb = null;
        var score = GameLevel.sharedGameLevel().GetScore();
        // Chooses the effect object that matches the rank.
        switch (ScoreToRank.GetRank(score))
        {
            case ScoreToRank.Rank.Good:
                preb = goodEffect;
                break;
            case ScoreToRank.Rank.Almost:
                preb = almostEffect;
                break;
            case ScoreToRank.Rank.Normal:
                preb = normalEffect;
                break;
            case ScoreToRank.Rank.Bad:
                preb = badEffect;
                break;
        }

        var go = Instantiate(preb) as GameObject;
        go.transform.parent = transform;
        // Centers the rank effect in the face camera's view at HUD depth.
        go.transform.position = Globals.sharedInstance.faceCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, Constants.HudZ));

        scoreEffect.SetScore(score);
        gage.SetScore(score);

        // Starts the timer that a tap in DoNode can cancel.
        Invoke("FadeIn", duration);
    }

    private static void Report()
    {
        // A camera id of 0 is treated as back-camera mode, which decides which achievements and
        // leaderboard receive the result.
        var isBackMode = Camera.main.GetComponent<SonyMobile.AREffect.Theme.Unity.AREffectClient>().CameraId == 0;
        var score = GameLevel.sharedGameLevel().GetScore();
        switch (ScoreToRank.GetRank(score))
        {
            case ScoreToRank.Rank.Good:
                // The Good rank is logged with the Excellent label, and Normal below is logged
                // with Good.
                GAUtil.LogEvent(GAUtil.GACategory.LifeCycle, GAUtil.GAAction.Result, GAUtil.GALabel.Excellent, score);
                if (isBackMode)
                {
                    AchieveManager.SharedInstance.OnExcellentWithBack();
                }
                else
                {
                    AchieveManager.SharedInstance.OnExcellent();
                    // This value counts the bombs thrown this game, because GameLevel.Bomb
                    // increments it once per throw.
                    var remainBomb = TempGameStats.SharedInstance.GetRemainBombNum();
                    AchieveManager.SharedInstance.OnExcellentWithBomb(remainBomb);
                }
                break;
            case ScoreToRank.Rank.Almost:
                GAUtil.LogEvent(GAUtil.GACategory.LifeCycle, GAUtil.GAAction.Result, GAUtil.GALabel.Almost, score);
                break;
            case ScoreToRank.Rank.Normal:
                GAUtil.LogEvent(GAUtil.GACategory.LifeCycle, GAUtil.GAAction.Result, GAUtil.GALabel.Good, score);
                if (isBackMode)
                {
                    AchieveManager.SharedInstance.OnGoodWithBack();
                }
                else
                {
                    AchieveManager.SharedInstance.OnGood();
                }
                break;
            case ScoreToRank.Rank.Bad:
                GAUtil.LogEvent(GAUtil.GACategory.LifeCycle, GAUtil.GAAction.Result, GAUtil.GALabel.Bad, score);
                break;
        }

        // The per-game counters in TempGameStats go into the lasting achievement totals, whatever
        // the rank.
        var am = AchieveManager.SharedInstance;
        var tgs = TempGameStats.SharedInstance;
        am.IncrementScore(score);
        am.OnPlayedGame();
        am.IncrementDamagedNum(tgs.GetDamaged());
        am.IncrementPink(tgs.GetbustPink());
        am.IncrementBlue(tgs.GetbustBlue());
        am.IncrementYellow(tgs.GetbustYellow());
        if (isBackMode)
        {
            am.ReportComboNumWithBack(tgs.GetCombo());
            GAUtil.LogEvent(GAUtil.GACategory.LifeCycle, GAUtil.GAAction.BackCamera);
            GPGManager.ReportScore("YOUR_BACK_CAMERA_LEADERBOARD_ID", score, null);
        }
        else
        {
            am.ReportComboNum(tgs.GetCombo());
            GAUtil.LogEvent(GAUtil.GACategory.LifeCycle, GAUtil.GAAction.FrontCamera);
            GPGManager.ReportScore("YOUR_FRONT_CAMERA_LEADERBOARD_ID", score, null);
        }
    }

    private void FadeIn()
    {
        // Removes the score counter component before the fade-in.
        Destroy(scoreEffect);
        screenOverlayQuad.FadeIn();
    }
}
