/*
 * Runs a prize screen. On start it puts a copy of each sub-module prefab under itself, hides the
 * character and schedules the continue prompt for two seconds later. A touch at any time cancels
 * that pending prompt, sends the game manager to level 2 and plays the click sound. OnAttach must
 * supply the manager before the first touch, because Finish uses it.
 */
using UnityEngine;

public class GoodPrizeLevel : MonoBehaviour {

    public GameObject continueText;
    public GameObject[] subModules;
    private GameManager manager;

    // Use this for initialization
    void Start () {
        Invoke("ShowContinue", 2f);
        foreach (var module in subModules)
        {
            var instance = Instantiate(module) as GameObject;
            instance.transform.SetParent(transform);
        }
        FaceController.HideUnitychan();
    }
    
    // Update is called once per frame
    public void Update () {
        if(TouchTest.CheckTouchDown())
        {
            // Drops the pending ShowContinue so the prompt cannot appear after the level has been
            // left.
            CancelInvoke();
            Finish();
        }
    }

    // called from invoke
    void ShowContinue()
    {
        continueText.SetActive(true);
    }

    void OnAttach(GameManager manager)
    {
        this.manager = manager;
    }

    void Finish()
    {
        manager.ChangeLevel(2, null);
        AudioSource.PlayClipAtPoint(Globals.sharedInstance.clickSe, transform.position);
    }
}
