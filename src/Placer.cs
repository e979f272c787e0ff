/*
 * After delay seconds, spawns placeNum copies of a prefab under this object and activates each
 * one.
 */
using UnityEngine;

public class Placer : MonoBehaviour
{

	public GameObject prefab;
	public float delay = 0f;
	public int placeNum = 1;
	// Use this for initialization
	void Start()
	{
		Invoke("Place", delay);
	}

	void Place()
	{
		for (var i = 0; i < placeNum; i++)
		{
			var go = Instantiate(prefab) as GameObject;
			go.transform.parent = transform;
			// Activated explicitly, so the prefab works even if it is saved inactive.
			go.SetActive(true);
		}
	}
}
