using UnityEngine;

/// <summary>
/// Randomizeされた間隔でランダムな効果音を再生する
/// </summary>
public class RandomSEEmitter : MonoBehaviour
{

    /// <summary>
    /// 基底の再生間隔
    /// </summary>
    public float baseInterval;
    
    /// <summary>
    /// 再生間隔のRandomizeレベル
    /// </summary>
    [Range(0f, 1f)]
    public float intervalRandomizeLevel;
    
    /// <summary>
    /// 再生効果音
    /// </summary>
    public AudioClip[] clips;

    /// <summary>
    /// 次にSEが再生される時間
    /// </summary>
    private float step;

    /// <summary>
    /// 前回SEが再生されてからの経過時間
    /// </summary>
    private float spendTime;

    // Use this for initialization
    void Start ()
    {
        // A delay of 0 means the first sound plays after one plain randomized interval.
        step = nextStep(0f);
    }
	
	// Update is called once per frame
    void Update ()
    {
        // spendTime is reset to 0 rather than reduced by step, so the part of the frame past step
        // is dropped.
        spendTime += Time.deltaTime;
        // step経過時間だけ経過していれば
        if (spendTime > step)
        {
            // 効果音を再生する
            int index = Random.Range(0, clips.Length);
            AudioSource.PlayClipAtPoint(clips[index], transform.position);
            
            // Each draw is offset by how far the last step differed from baseInterval. With
            // baseInterval 2 and level 0.5, draws are 1 to 3 s; after a 3 s step the next is 0 to
            // 2 s.
            step = nextStep(baseInterval - step);
            spendTime = 0f;
        }
    }
    
    private float nextStep(float delay)
    {
        // The factor lies in [1 - level, 1 + level]. A level of 0 gives a fixed interval.
        return baseInterval *
            (1f + Random.value * intervalRandomizeLevel * 2f - intervalRandomizeLevel)
            + delay;
    }
}
