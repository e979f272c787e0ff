/*
 * Places the score display near the bottom of the face camera's view and passes score updates and
 * resets on to its ScoreInterpolator.
 */
using UnityEngine;

public class ScoreHUD : MonoBehaviour
{
    public Transform anchor;

    public ScoreInterpolator scoreEffect;

    void Start()
    {
        var camera = Globals.sharedInstance.faceCamera;
        // Sits at HudZ, nearer the camera than the remaining-time HUD and the overlay, which both
        // use HudZ + 0.1.
        anchor.position = camera.ViewportToWorldPoint(
            new Vector3(0.3f, 0.15f, Constants.HudZ)
        );
    }

    void Update()
    {

    }

    /// <summary>
    /// リザルト表示時に呼ばれる
    /// </summary>
    public void Reset()
    {
        this.scoreEffect.Reset(0);
    }

    /// <summary>
    /// スコアを設定
    /// </summary>
    /// <param name="score">設定するスコア</param>
    public void SetScore(int score)
    {
        scoreEffect.SetScore(score);
    }
}
