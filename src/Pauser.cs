using UnityEngine;

/// <summary>
/// Pauses game time: scaled time stops, so Update-driven timers, Invoke and physics stop with it.
/// </summary>
public static class Pauser
{
    public static void Pause()
    {
        Time.timeScale = 0;
    }

    public static void Resume()
    {
        Time.timeScale = 1;
    }

    public static bool pausing()
    {
        return Time.timeScale == 0;
    }
}
