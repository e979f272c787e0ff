/*
 * Makes the app wait for acceptance of the terms of use, shown in a dialog through an Android
 * plugin class. Start opens the dialog unless the TermsAccepted preference is set; if it is set,
 * Start sets Accepted directly. OnSubmit and OnCancel take a tag they do not use and clear the
 * menu-visible flag. Submitting also enables the AR client's standard UI and stores acceptance.
 * Cancelling quits the app.
 */
using UnityEngine;

public class TermsDialogManager : MonoBehaviour
{
    /// <summary>利用条件に同意された場合true</summary>
    public static bool Accepted = false;

    /// <summary>利用条件ダイアログを管理する</summary>
    private static AndroidJavaClass _termsDialogManager;

    private SonyMobile.AREffect.Theme.Unity.AREffectClient _client;
    
    /// <summary>利用条件ダイアログを管理するクラスの取得</summary>
    private static AndroidJavaObject getTermsDialogManager()
    {
        // The Java class handle is created on first use and then shared by both dialog calls.
        if (_termsDialogManager == null)
        {
            _termsDialogManager = new AndroidJavaClass("com.sonymobile.areffect.unityplugins.TermsDialogManager");
        }
        return _termsDialogManager;
    }
    
	void Start ()
    {   
        // OnSubmit uses this client, so Start must run before an answer arrives.
        _client = FindObjectOfType<SonyMobile.AREffect.Theme.Unity.AREffectClient>();
        bool termsAccepted = (PlayerPrefs.GetInt("TermsAccepted") != 0);

        if (!termsAccepted)
        {
            ShowTermsDialog(false);
        }
        else
        {
            Accepted = true;
        }
	}

	void Update ()
    {

	}
    
    public static void ShowTermsDialog(bool looked)
    {
        // Marks the menu as visible while a native dialog is shown; both answers clear the flag.
        MenuUI.IsMenuVisible = true;
         getTermsDialogManager().CallStatic("showTermsDialog", looked);
    }

    public static void ShowRegalDialog()
    {
        MenuUI.IsMenuVisible = true;
        getTermsDialogManager().CallStatic("showRegalDialog");
    }

    public void OnSubmit(string tag)
    {
        MenuUI.IsMenuVisible = false;
        _client.StandardUIEnabled = true;
        Accepted = true;
        // Saved so that Start on later launches skips the dialog.
        PlayerPrefs.SetInt("TermsAccepted", 1);
    }
    
    public void OnCancel(string tag)
    {
        MenuUI.IsMenuVisible = false;
        Application.Quit();
    }
}
