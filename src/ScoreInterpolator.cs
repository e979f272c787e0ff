/*
 * Counts the number shown by an EffectManager toward a target score over a fixed time, instead of
 * jumping. The mode chooses whether the effect animation plays on each new target, when the count
 * arrives, or never.
 */
using UnityEngine;
using SonyMobile.AREffect.Theme.Unity;

[RequireComponent(typeof(EffectManager))]
public class ScoreInterpolator : MonoBehaviour
{
    private EffectManager effectManager;
    private float realScore;
    private float tempScore;
    /// <summary>
    /// The gap between the shown value and the target when SetScore was called. Zero means idle.
    /// </summary>
    private float diff;
    public float animationDuration = 0.5f;
    public Mode mode;

    private EffectManager GetEffectManager()
    {
        // Fetches the component lazily, because Reset and SetScore can be called by other objects
        // before this Start runs.
        return effectManager == null ? effectManager = GetComponent<EffectManager>() : effectManager;
    }

    private void Start()
    {
        effectManager = GetComponent<EffectManager>();
    }

    private void Update()
    {
        if (diff == 0)
        {
            return;
        }

        var effectManager = GetEffectManager();
        // The step is in proportion to the whole gap, so any gap closes in animationDuration
        // seconds. Example: 0 to 100 in 0.5 s moves 200 per second and reaches 50 after 0.25 s.
        tempScore += diff * Time.deltaTime / animationDuration;
        // Clamps overshoot, so the exact equality below can be met and stops the count.
        if (diff > 0 && realScore < tempScore) tempScore = realScore;
        if (diff < 0 && realScore > tempScore) tempScore = realScore;

        effectManager.SetText((int)tempScore + string.Empty, false);
        if (realScore == tempScore)
        {
            diff = 0;
            if (mode == Mode.OnEnd) effectManager.PlayAnimation();
        }
    }

    public void Reset(int num)
    {
        // Jumps straight to num without counting.
        realScore = tempScore = num;
        var effectManager = GetEffectManager();
        effectManager.SetText(num + string.Empty, false);
        effectManager.ResetAnimation();
    }

    public void SetScore(int score)
    {
        var effectManager = GetEffectManager();
        // The gap is measured from the value shown now, so a new target during a count restarts
        // the timing from there.
        this.diff = score - tempScore;
        this.realScore = score;
        if (this.mode == Mode.PerUpdate) effectManager.PlayAnimation();
    }

    public enum Mode
    {
        PerUpdate,
        OnEnd,
        None
    }
}
