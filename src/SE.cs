/*
 * When playOnAwake is set, plays the clip once after delay seconds. Each PlayOneShot call adds a
 * fresh AudioSource with the configured volume and priority.
 */
using UnityEngine;

public class SE : MonoBehaviour
{
    public AudioClip se;
    public float delay;
    public bool playOnAwake;
    public float volume = 1;
    public int priority = 128;

    void Start()
    {
        if (playOnAwake)
        {
            Invoke("PlayOneShot", delay);
        }
     }

    void PlayOneShot()
    {
        AudioSource source = gameObject.AddComponent<AudioSource>();
        source.volume = volume;
        source.priority = priority;
        source.PlayOneShot(se);
    }
}
