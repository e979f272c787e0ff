/*
 * Shows the ready countdown as whole seconds at the center of the face camera's view. It plays a
 * sound and an animation for each of the last three seconds.
 */
using UnityEngine;

public class ReadyTimeHUD : MonoBehaviour
{
    public Transform anchor;
    public EffectManager remainEffect;
    public AudioClip countDownSe;
    private AudioSource audioSource;
    private int pastRemainTime;

	private void Awake()
	{
		// Requires an AudioSource on the same object, since GetComponent finds nothing otherwise.
		audioSource = GetComponent<AudioSource>();
	}

	// Use this for initialization
	void Start()
	{
		var cam = Globals.sharedInstance.faceCamera;
		// The extra 0.1 in depth puts the countdown slightly behind other HUD items at HudZ.
		anchor.position = cam.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, Constants.HudZ + 0.1f));

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void Reset()
	{
		// Zero makes the next nonzero time count as a change.
		pastRemainTime = 0;
		remainEffect.SetText(0 + string.Empty, false);
	}

	public void SetRemainTime(float remainTime, float maxTime)
	{
		// Rounds up, so 2.4 seconds shows as 3 and the display reaches 0 only when time runs out.
		int intRemainTime = Mathf.CeilToInt(remainTime);
		// Updates only when the shown number changes, so the sound plays once per second rather
		// than every frame.
		if (pastRemainTime != intRemainTime)
		{
			pastRemainTime = intRemainTime;

			remainEffect.SetText(intRemainTime + string.Empty, false);

			// Sounds for 3, 2 and 1, but not when the display drops to 0.
			if (remainTime <= 3 && remainTime > 0)
			{
				audioSource.PlayOneShot(countDownSe);
				remainEffect.PlayAnimation();
			}
		}
	}
}
