using System;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the game scene and reads the device input typed on standard
/// input, one command a line, until the end of input or quit. The first argument names the PlayerPrefs file.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var device = new Device(args.Length > 0 ? args[0] : "playerprefs.txt");
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            device.Do(line);
        }
        if (!Application.quitting)
        {
            Application.Quit();
        }
    }
}
