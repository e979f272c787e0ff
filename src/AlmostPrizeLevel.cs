using UnityEngine;

/// <summary>
/// Result screen for the Almost rank; a tap returns to the game level.
/// </summary>
public class AlmostPrizeLevel : MonoBehaviour
{
	public GameObject continueText;
	public GameObject faceEffect;
	public GameObject[] subModules;
	GameManager manager;

	// Use this for initialization
	void Start()
	{
		// Effect and continue text appear after two seconds unless a tap cancels them first.
		Invoke("ShowEffect", 2f);
		Invoke("ShowContinue", 2f);
		foreach(var m in subModules)
		{
			var go = Instantiate(m) as GameObject;
			go.transform.SetParent(transform);
		}
		FaceController.HideUnitychan();
	}
	
	public void Update()
	{
		if (TouchTest.CheckTouchDown())
		{
			// Cancels the pending ShowEffect and ShowContinue so they do not fire on a level being left.
			CancelInvoke();
			Finish();
		}
	}

	void ShowContinue()
	{
		continueText.SetActive (true);
	}

	void ShowEffect()
	{
		faceEffect.SetActive (true);
	}


	void OnAttach(GameManager manager)
	{
		this.manager = manager;
	}

	void Finish()
	{
		manager.ChangeLevel(Level.Game, null);
		AudioSource.PlayClipAtPoint(Globals.sharedInstance.clickSe, transform.position);
	}
}
