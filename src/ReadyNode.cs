/*
 * Counts down countDownTime seconds, shows the time on the ready HUD, and advances to the next
 * node at zero.
 */
using UnityEngine;

public class ReadyNode : Node
{
    public ReadyTimeHUD readyTimeHUD;
    public float countDownTime = 3f;
    private float remainTime;

	private void Awake()
	{
		// Set in Awake, so a change to countDownTime after Awake does not affect this countdown.
		remainTime = countDownTime;
	}

    public override void DoNode()
    {
        remainTime -= Time.deltaTime;

        readyTimeHUD.SetRemainTime(remainTime, countDownTime);

        // Advancing can wait up to a frame past zero; the HUD then receives a zero or negative
        // time.
        if (remainTime <= 0)
        {
            nodeManager.NextNode();
        }
    }
}
