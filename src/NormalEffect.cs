/*
 * Spawns particle emitters spread evenly along local X and emits each one once.
 */
using UnityEngine;

public class NormalEffect : MonoBehaviour
{
    public GameObject particlePrefab;
	public int particleNum = 1;

	void OnAnimationEnd()
	{
		for (var i = 0; i < particleNum; i++)
		{
			var go = Instantiate(particlePrefab) as GameObject;
			go.transform.parent = transform;
			// Spaces the emitters evenly in the -0.5 to 0.5 range without touching its ends.
			// Example: particleNum 3 gives x = -0.25, 0, 0.25.
			go.transform.localPosition = new Vector3((i + 1f) / (particleNum + 1f) - 0.5f, 0, 0);
			go.particleEmitter.Emit();
		}
	}

}
