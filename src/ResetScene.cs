using UnityEngine;

public class ResetScene : MonoBehaviour, IReceiver {

	public SceneController Controller;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnReceiveMessage(GameObject sender, string message, float[] param) {
		// Resets only once, while the scene is not already reset, and then stops all sound.
		if (!Util.IsResetted() && message == "TouchHit") {
			Controller.Reset();
			SoundManager.StopAllSound();
		}
	}
}
