/*
 * Exposes the scene's camera and sound clips through a static instance that is set when Start
 * runs.
 */
using UnityEngine;

public class Globals : MonoBehaviour
{
    public static Globals sharedInstance;

    public Camera faceCamera;
    public AudioClip clickSe;
    public AudioClip bombThrowSe;
    public AudioClip playerDamagedSe;


    // Use this for initialization
	void Start () 
    {
        sharedInstance = this;
    }
}
