using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as the example does, with its own scenes and device input.</summary>
public static class Play
{
    public static string NewPrefs(bool accepted)
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        if (accepted) File.WriteAllLines(file, new[] { "TermsAccepted\t1", "DoneTutorial\t1" });
        return file;
    }

    /// <summary>A second start: on the title, the how-to board closed, a face in view.</summary>
    public static Device Title()
    {
        var device = new Device(NewPrefs(true));
        device.Do("face on");
        device.Wait(1);
        if (Find<ScoreBoard>().Opened) device.Do("tap 540 960");
        device.Wait(1);
        return device;
    }

    public static Device Round()
    {
        var device = Title();
        device.Do("click TapToStart");
        device.Wait(0.1f);
        return device;
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public static int Level { get { return GameManager.sharedInstance.GetLevel(); } }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<EffectManager>().text;
    }

    public static int Sounds(string clip)
    {
        return Engine.sounds.Count(s => s == clip);
    }
}
