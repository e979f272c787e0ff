/*
 * Fills a shader-driven gauge toward the last set score, easing in over animationDuration seconds
 * through the material's _Fill property.
 */
using UnityEngine;

public class Gage : MonoBehaviour
{
	private int fillId;
	public float maxScore = 12500f;
	private float realScore = 0;
	private float normal = 0f;
	public float animationDuration = 0.5f;

	void Start()
	{
		fillId = Shader.PropertyToID("_Fill");
	}

	void Update()
	{
		// normal goes from 0 to 1 over animationDuration seconds after each SetScore.
		normal += Time.deltaTime / animationDuration;
		normal = Mathf.Clamp01(normal);
		var intNormal = Interpolate(normal);
		var score = realScore * intNormal;
		var block = new MaterialPropertyBlock();
		renderer.GetPropertyBlock(block);
		// The fill is a fraction of maxScore. Example: 6250 out of 12500 gives 0.5.
		block.SetFloat(fillId, score / maxScore);
		renderer.SetPropertyBlock(block);
	}

	float Interpolate(float normal)
	{
		// The fourth power starts slowly. Halfway through the animation (normal 0.5) the fill
		// shows only 0.0625 of the target.
		return Mathf.Pow(normal, 4f);
	}

	public void SetScore(float score)
	{
		realScore = score;
		// Restarts the animation from empty rather than from the current fill.
		normal = 0f;
	}

}
