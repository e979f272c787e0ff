/*
 * Places the score display and the coin icon at fixed viewport spots in front of the face camera
 * at HUD depth, and passes bomb counts on to the score interpolator.
 */
using UnityEngine;

public class BombHUD : MonoBehaviour 
{
    public Transform coin;
    public ScoreInterpolator scoreEffect;

	void Start ()
    {
        Camera cam = Globals.sharedInstance.faceCamera;
        Vector3 viewPos = cam.ViewportToWorldPoint(new Vector3(0.3f, 0.4f, Constants.HudZ));
        scoreEffect.transform.position = viewPos;
        viewPos = cam.ViewportToWorldPoint(new Vector3(0.3f, 0.1f, Constants.HudZ));
        coin.position = viewPos;
	}
	
	void Update () {
	
	}

    public void Reset(int num)
    {
        scoreEffect.Reset(num);
    }

    public void SetNum(int num)
    {
        scoreEffect.SetScore(num);
    }
}
