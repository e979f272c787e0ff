using UnityEngine;

public class TermLevel : MonoBehaviour {

    private GameManager manager;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Checked every frame. Once terms are accepted the level moves on, jumping two levels when
        // the tutorial has already been passed.
        if(PlayerPrefs.GetInt("TermsAccepted") != 0)
        {
            if(!TutorialLevel.isPassedThrough())
            {
                manager.ChangeLevel(manager.GetLevel() + 1, null);
            }
            else
            {
                // Assumes the tutorial level sits directly after this one.
                manager.ChangeLevel(manager.GetLevel() + 2, null);
            }
        }
	}

    /// <summary>
    /// GameManagerがアタッチされる際に呼ばれる
    /// </summary>
    /// <param name="manager"></param>
    public void OnAttach(GameManager manager)
    {
        this.manager = manager;
    }
}
