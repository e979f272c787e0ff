/*
 * Moves a Pointer along a gauge toward the last set score, with the same easing as Gage. Pointer
 * clamps the value to the gauge's range.
 */
using UnityEngine;

public class Gauge2 : MonoBehaviour
{
	public Pointer pointer;
	public float maxScore = 12500f;
	private float realScore = 0;
	private float normal = 0f;
	public float animationDuration = 0.5f;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Goes from 0 to 1 over animationDuration seconds after each SetScore.
		normal += Time.deltaTime / animationDuration;
		normal = Mathf.Clamp01(normal);
		var intNormal = Interpolate(normal);
		var score = realScore * intNormal;
		pointer.SetValue(score / maxScore);
	}

	float Interpolate(float normal)
	{
		// The fourth power eases in. At normal 0.5 the pointer is at 6.25% of the target.
		return Mathf.Pow(normal, 4f);
	}

	public void SetScore(float score)
	{
		realScore = score;
		normal = 0f;
	}
}
