/*
 * Each frame, shows the signed-in button group and hides the other, or the reverse, depending on
 * whether the local Social user is authenticated.
 */
using UnityEngine;

public class GooglePlayGameServicesButton : MonoBehaviour
{

    public GameObject authenticatedButtons;
    public GameObject notAuthenticatedButtons;

    void Update()
    {
        if (Social.localUser.authenticated)
        {
            authenticatedButtons.SetActive(true);
            notAuthenticatedButtons.SetActive(false);
        }
        else
        {
            authenticatedButtons.SetActive(false);
            notAuthenticatedButtons.SetActive(true);
        }
    }
}
