/*
 * Places the HUD anchor at the center of the face camera's view, at HUD depth.
 */
using UnityEngine;

public class FaceInHUD : MonoBehaviour
{
	public Transform anchor;

	// Use this for initialization
	void Start()
	{
		var cam = Globals.sharedInstance.faceCamera;
		anchor.position = cam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, Constants.HudZ));
	}
}
