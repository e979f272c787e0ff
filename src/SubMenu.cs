/*
 * Shows and hides a menu panel, keeping MenuUI.IsMenuVisible in step, and routes its buttons to
 * sign-out and to the terms dialogs.
 */
using UnityEngine;

public class SubMenu : MonoBehaviour {
    public GameObject signOutButton;

    void Start () {
    }

    [ContextMenu("Show")]
    public void Show () {

        var isLogined = false;

        // The sign-out button appears only when a local user exists and is authenticated.
        if (Social.localUser != null) {
            isLogined = Social.localUser.authenticated;
        }

        this.gameObject.SetActive(true);
        this.signOutButton.SetActive(isLogined);
        MenuUI.IsMenuVisible = true;
    }

    public void Hide () {
        this.gameObject.SetActive(false);
        MenuUI.IsMenuVisible = false;
    }

    public void SignOut () {
        GPGManager.SignOut();
        this.Hide();
    }

    public void ShowTermDialog () {
        // Closes the panel and clears the visibility flag before the dialog opens.
        this.Hide();
        TermsDialogManager.ShowTermsDialog(true);
    }

    public void ShowRegalDialog () {
        this.Hide();
        TermsDialogManager.ShowRegalDialog();
    }
}
