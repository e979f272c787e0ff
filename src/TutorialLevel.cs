using UnityEngine;

public class TutorialLevel : MonoBehaviour {

    static string PrefKey = "DoneTutorial";

    private GameManager manager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Marks the tutorial done and leaves on its first frame, so TermLevel skips it on later
        // runs.
        PlayerPrefs.SetInt(PrefKey, 1);
        manager.ChangeLevel(manager.GetLevel() + 1, null);
	}

    /// <summary>
    /// GameManagerがアタッチされる際に呼ばれる
    /// </summary>
    /// <param name="manager"></param>
    public void OnAttach(GameManager manager)
    {
        this.manager = manager;
    }

    public static bool isPassedThrough()
    {
        // An unset key reads as 0, so a fresh install counts as not passed.
        return PlayerPrefs.GetInt(PrefKey) > 0;
    }
}
