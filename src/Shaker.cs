/*
 * Moves this object back and forth along axis at freqency hertz with amplitude range. It works on
 * top of any other motion of its local position.
 */
using UnityEngine;

public class Shaker : MonoBehaviour
{
    public float freqency = 30f;
    public float range = 0.01f;
    public Vector3 axis;
    public bool pulse = false;
    private Vector3 diff;

    private void Update()
    {
        // Takes away last frame's offset first, so the offsets do not add up and other changes to
        // localPosition are kept.
        var pos = transform.localPosition - diff;
        var offset = Mathf.Sin(Time.time * Mathf.PI * 2f * freqency) * range;
        if (pulse ){
            // Pulse mode turns the sine wave into a square wave that jumps between -range and
            // +range.
            offset = offset < 0 ? -range : range;
        }
        diff = axis * offset;
        transform.localPosition = pos + diff;
    }
}
