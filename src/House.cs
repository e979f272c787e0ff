using UnityEngine;

public class House : MonoBehaviour, IReceiver {

	Animator anim;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each touch turns the house a quarter turn and restarts the popup animation.
	/// </summary>
	public void OnReceiveMessage(GameObject sender, string message, float[] param) {
		if (message == "TouchHit") {
			transform.Rotate(new Vector3(0, 90, 0));
			anim.Play("Base Layer.smart_still_popup");
		}
	}
}
