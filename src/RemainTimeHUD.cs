/*
 * Shows the round's remaining time as a whole-second number and as the fill of a watch dial.
 * SetRemainTime is meant to be fed repeatedly. It redraws the number only when the rounded-up
 * second changes, and adds a countdown beep and text pulse during the last five seconds. The dial
 * is updated on every call. Reset returns the number to zero for the result screen.
 */
using UnityEngine;

public class RemainTimeHUD : MonoBehaviour
{
    public Transform anchor;

    public EffectManager remainEffect;

    public AudioClip countDownSe;

    public Renderer watchRenderer;

    AudioSource audioSource;

    int fillPropertyId;

    /// <summary>
    /// 前回表示されていた残り時間 (秒)
    /// </summary>
    int pastRemainTime;

    void Awake()
    {
        audioSource = GetComponent<AudioSource>();

        // Caches the shader property id so each dial update skips a string lookup.
        fillPropertyId = Shader.PropertyToID("_Fill");
    }

    void Start()
    {
        var camera = Globals.sharedInstance.faceCamera;
        // Anchors the HUD near the lower left of the face camera's view, 0.1 further from the
        // camera than HudZ.
        anchor.position = camera.ViewportToWorldPoint(
            new Vector3(0.16f, 0.15f, Constants.HudZ + 0.1f)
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
        // Clearing the cached second makes the next SetRemainTime with a nonzero count redraw the
        // number.
        pastRemainTime = 0;
        remainEffect.SetText("0", false);
    }

    public void SetRemainTime(float remainTime, float maxTime)
    {
        // Rounding up means 4.2 seconds shows as 5, so the display reads 0 only once time has
        // fully run out.
        int roundUpRemainTime = Mathf.CeilToInt(remainTime);

        // 前回表示時間と表示する時間が異なる
        if (pastRemainTime != roundUpRemainTime)
        {
            pastRemainTime = roundUpRemainTime;
            remainEffect.SetText(roundUpRemainTime + string.Empty, false);

            // Uses the raw time, so the beep fires on the change to 5, 4, 3, 2 and 1. When the
            // display becomes 0, remainTime is no longer above 0, so no beep plays.
            if (remainTime <= 5 && remainTime > 0)
            {
                audioSource.PlayOneShot(countDownSe);
                remainEffect.PlayAnimation(0f);
            }
        }

        var block = new MaterialPropertyBlock();
        watchRenderer.GetPropertyBlock(block);
        // Fill rises from 0 at full time to 1 at zero; for example, 15 of 60 seconds left gives 1
        // - 0.25 = 0.75.
        block.SetFloat(fillPropertyId, 1 - remainTime / maxTime);
        watchRenderer.SetPropertyBlock(block);
    }
}
