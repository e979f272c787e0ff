using UnityEngine;

public static class SoundManager
{
    /// <summary>
    /// Stops every playing AudioSource of the scene.
    /// </summary>
    public static void StopAllSound()
    {
        foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
        {
            source.Stop();
        }
    }
}
