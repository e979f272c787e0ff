/*
 * Runs a prize screen. Start spawns each sub-module prefab as a child, hides the character and
 * queues the continue prompt for two seconds later. A touch at any moment cancels the queued
 * prompt, moves the game manager to level 2 and plays the click sound. The manager must have been
 * set through OnAttach before any touch, since Finish relies on it.
 */
using UnityEngine;

public class NormalPrizeLevel : MonoBehaviour {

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
            // Cancels the queued ShowContinue so the prompt does not show after leaving.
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
