/*
 * Toggles a submenu when the AR client reports a menu-button press. OnEvent only sets a flag. The
 * next Update acts on it, calling Hide or Show on menuObject according to the static
 * IsMenuVisible. Until an AREffectClient is found, registering as its event listener is retried
 * every frame; once it succeeds, the search stops.
 */
using UnityEngine;
using SonyMobile.AREffect.Theme.Unity;

public class MenuUI : MonoBehaviour, AREffectClient.IEventListener
{
    public SubMenu menuObject;

    private AREffectClient client_;

    // Flag to track if UI is visible
    public static bool IsMenuVisible;

    private bool showExit;
    private bool eventListenerRegistered;
    private Rect menuBackground;
    private Rect buttonShowUi;
    private Rect buttonHideUi;
    private Rect buttonExit;
    private bool pressed;

    void Start ()
    {
        AREffectClient[] arrayClient = (AREffectClient[])FindObjectsOfType(typeof(AREffectClient));
        if (arrayClient != null && arrayClient.Length > 0)
        {
            client_ = arrayClient[0];
        }

        eventListenerRegistered = false;
        // Within this class only Start writes this static flag, and Update reads it to choose
        // between Hide and Show.
        IsMenuVisible = false;

	}
	
	void Update ()
    {
        if ( pressed )
        {
            // Several presses between two frames set the same flag, so together they give a single
            // toggle.
            pressed = false;
            if (IsMenuVisible)
            {
                menuObject.Hide();
            }
            else
            {
                menuObject.Show();
            }
        }

        // Add this class as event listener to the AREffectClient
        if( eventListenerRegistered == false )
        {
            AREffectClient[] arrayClient = (AREffectClient[])FindObjectsOfType(typeof(AREffectClient));
            if( arrayClient != null && arrayClient.Length > 0 )
            {
                AREffectClient aRClient = arrayClient[0];
                if( aRClient != null )
                {
                    // After this object becomes the client's listener, the flag ends the per-frame
                    // FindObjectsOfType search.
                    aRClient.EventListener = this;
                    eventListenerRegistered = true;
                }
            }
        }
	}

    /// <summary>
    /// Callback function when Menu Button is pressed
    /// </summary>
    /// <param name="ev">Application Event</param>
    public void OnEvent(AREffectClient.AREffectEvent ev)
    {
        // Event types other than a menu-button press are ignored.
        if ( ev.EventType.Equals(AREffectClient.AREffectEvent.Type.MenuButtonPressed) )
        {
            pressed = true;
        }
    }
}
