/*
 * Shows the current combo count near the top-left of the face camera's view and hides it when the
 * combo is zero.
 */
using UnityEngine;

public class ComboHUD : MonoBehaviour
{
	public Transform anchor;
	public ScoreInterpolator scoreEffect;

	// Use this for initialization
	void Start()
	{
		var cam = Globals.sharedInstance.faceCamera;
		// Viewport (0.3, 0.95) is left of center near the top edge, at HUD depth.
		anchor.position = cam.ViewportToWorldPoint(new Vector3(0.3f, 0.95f, Constants.HudZ));
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Reset()
	{
		scoreEffect.Reset(0);
		anchor.gameObject.SetActive(false);
	}

	public void SetCombo(int combo)
	{
		// Zero resets the counter without animation and hides it. A negative combo also hides the
		// anchor but still passes the value on.
		if (combo == 0)
		{
			Reset();
		}
		else
		{
			anchor.gameObject.SetActive(combo > 0);
			scoreEffect.SetScore(combo);
		}
	}
}
