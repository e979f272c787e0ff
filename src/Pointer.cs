/*
 * Maps a 0 to 1 value to a local X position between the gauge's start and end.
 */
using UnityEngine;

public class Pointer : MonoBehaviour
{
	public float gaugeStartX;
	public float gaugeEndX;
	
	public void SetValue(float value)
	{
		value = Mathf.Clamp01(value);
		var diff = gaugeEndX - gaugeStartX;
		// Example: start -1, end 1 and value 0.25 give -1 + 0.25 × 2 = -0.5. Y and Z are kept.
		var tx = value * diff + gaugeStartX;
		transform.localPosition = new Vector3(tx, transform.localPosition.y, transform.localPosition.z);
	}
}
