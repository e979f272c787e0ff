/*
 * Simulates the phone and engine around the game. Each Frame writes a fake face, four ground
 * landmarks and the camera choice into the scene's AREffectClient, sets the accelerometer, and
 * advances the engine by one fixed step. Do parses one typed command and either changes the held
 * face, mouth, camera or tilt state, or feeds touches, clicks, menu and dialog events. Every such
 * input costs at least one frame. Show turns the level, the active object tree and the sounds
 * heard into text. The constructor fixes the random seed at 1, loads PlayerPrefs and builds the
 * game scene, all before any input.
 */
using System;
using System.Globalization;
using System.Linq;
using SonyMobile.AREffect.Theme.Unity;
using UnityEngine;

/// <summary>
/// Plays the engine's and the phone's part: runs the frame loop and turns the typed device input into
/// what the camera sees, touches, and the AR app's and the Java dialog's events.
/// </summary>
public class Device
{
    /// <summary>
    /// One frame lasts 1/30 s, and Wait turns seconds into frames by this length, so 1 second is 30
    /// frames.
    /// </summary>
    public const float FrameTime = 1f / 30;
    bool face, mouthOpen, backCamera;
    /// <summary>
    /// This reading is handed to Input.acceleration on every frame and stays (0,0,-1) until a tilt
    /// command replaces it.
    /// </summary>
    Vector3 tilt = new Vector3(0, 0, -1);

    /// <summary>PlayerPrefs are kept in the named file, so a second start remembers them.</summary>
    public Device(string prefsFile)
    {
        UnityEngine.Random.seed = 1;
        Application.quitting = false;
        PlayerPrefs.Load(prefsFile);
        Load("game");
    }

    /// <summary>
    /// The client is looked up anew on each use, so it follows scene reloads; Frame allows for it
    /// being null when the scene has none.
    /// </summary>
    public static AREffectClient Client { get { return UnityEngine.Object.FindObjectOfType<AREffectClient>(); } }

    public void Load(string scene)
    {
        Engine.Clear();
        UnityEngine.Object.Instantiate(scene == "sample" ? Scenes.Sample() : Scenes.Game());
        Frame();
    }

    /// <summary>Runs one frame with what the camera sees now; input runs where the engine sends events.</summary>
    public void Frame(Action input = null)
    {
        var client = Client;
        if (client != null)
        {
            var result = client.RecognitionResult;
            result.FaceCount = face ? 1 : 0;
            // Faces always holds one face, even when FaceCount is 0, so only the count says
            // whether a face is seen.
            result.Faces = new[] { Face() };
            result.LandmarkCount = 4;
            // Four landmarks sit at the corners of a square on the ground: (-2,0,-2), (-2,0,2),
            // (2,0,-2) and (2,0,2).
            result.Landmarks = new[] { -2, 2 }.SelectMany(x => new[] { -2, 2 }.Select(z => new AREffectClient.Landmark { Position = new Vector3(x, 0, z) })).ToArray();
            // CameraId is 0 with the back camera and 1 otherwise, matching the 1 the game scene
            // starts with.
            client.CameraId = backCamera ? 0 : 1;
        }
        Input.acceleration = tilt;
        Engine.Frame(FrameTime, input);
    }

    /// <summary>A face whose eight mouth points ring the mouth: 0 and 4 its corners, 2 and 6 its lips.</summary>
    AREffectClient.Face Face()
    {
        // The mouth is 0.3 wide, with corners at x ±0.15, and is centred at y -0.35. When open,
        // the lips at points 2 and 6 reach -0.26 and -0.44; when closed, only -0.329 and -0.371.
        float half = 0.15f, open = mouthOpen ? 0.09f : 0.021f;
        return new AREffectClient.Face
        {
            MouthRegion = Enumerable.Range(0, 8).Select(i => new AREffectClient.Face.RegionPoint
            {
                Position = new Vector3(-half * Mathf.Cos(i * Mathf.PI / 4), -0.35f + open * Mathf.Sin(i * Mathf.PI / 4), 0)
            }).ToArray()
        };
    }

    public void Wait(float seconds)
    {
        // The count is rounded from seconds/FrameTime, so wait 0.5 runs 15 frames and wait 0.01
        // runs none.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
    }

    /// <summary>
    /// Each touch change gets a frame of its own, so a press and its release land in different
    /// frames.
    /// </summary>
    void Touch(float x, float y, bool held)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Input.held = held;
        Frame();
    }

    /// <summary>One line of typed device input.</summary>
    public void Do(string line)
    {
        var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // A word that is not a number in invariant culture becomes 0, so "tilt a b c" sets
        // (0,0,0).
        var n = words.Skip(1).Select(w => { float f; return float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0; }).ToArray();
        // With no word after the command, arg is empty, so face, mouth and camera alone turn their
        // flag off.
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "face": face = arg == "on"; Frame(); break;
            case "mouth": mouthOpen = arg == "open"; Frame(); break;
            case "camera": backCamera = arg == "back"; Frame(); break;
            case "tilt": tilt = new Vector3(n[0], n[1], n[2]); Frame(); break;
            case "tap": Touch(n[0], n[1], true); Touch(n[0], n[1], false); break;
            case "drag":
                // A drag presses at 11 evenly spaced points, i from 0 to 10, then releases at the
                // end point. For example, drag 0 0 100 50 moves 10 by 5 per frame and takes 12
                // frames in all.
                for (int i = 0; i <= 10; i++) Touch(n[0] + (n[2] - n[0]) * i / 10, n[1] + (n[3] - n[1]) * i / 10, true);
                Touch(n[2], n[3], false);
                break;
            case "click":
                // The fallback finds an instantiated copy, whose name ends in (Clone).
                var target = GameObject.Find(arg) ?? GameObject.Find(arg + "(Clone)");
                if (target == null) Console.WriteLine("no " + arg + " on the screen");
                else Frame(() => Engine.Click(target));
                break;
            // The menu command sends an empty AREffectEvent to the client's listener; with no
            // listener, the frame runs with no event.
            case "menu": Frame(() => { if (Client.EventListener != null) Client.EventListener.OnEvent(new AREffectClient.AREffectEvent()); }); break;
            case "dialog":
                var dialog = GameObject.Find("TermsDialogManager");
                if (dialog == null) Console.WriteLine("no dialog on the screen");
                else Frame(() => dialog.SendMessage(arg == "accept" ? "OnSubmit" : "OnCancel", ""));
                break;
            case "wait": Wait(n[0]); break;
            case "show": Console.Write(Show()); break;
            case "scene": Load(arg); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("unknown input: " + line); break;
        }
    }

    /// <summary>The current level, the active objects as a tree with the text each shows, and the sounds since the last show.</summary>
    public static string Show()
    {
        var text = "";
        if (GameManager.sharedInstance != null)
        {
            var t = GameManager.sharedInstance.transform;
            // This takes the last GameManager child whose name ends in Level(Clone). With none it
            // is null, which concatenates as nothing.
            var level = Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name).LastOrDefault(n => n.EndsWith("Level(Clone)"));
            text += "level " + GameManager.sharedInstance.GetLevel() + " " + level + "\n";
        }
        foreach (var root in Engine.Roots()) text += Tree(root.transform, "");
        text += "sounds: " + string.Join(", ", Engine.sounds) + "\n";
        Engine.sounds.Clear();
        return text;
    }

    static string Tree(Transform t, string indent)
    {
        // Returning early for an inactive object leaves out its whole subtree, because its
        // children are never visited.
        if (!t.gameObject.activeSelf) return "";
        var line = indent + t.name;
        var effect = t.GetComponent<EffectManager>();
        if (effect != null) line += " \"" + effect.text + "\"";
        var label = t.GetComponent<GUIText>();
        if (label != null) line += " \"" + label.text + "\"";
        var animator = t.GetComponent<Animator>();
        // The animator state is shown only once it has left Entry.
        if (animator != null && animator.state != "Entry") line += " [" + animator.state + "]";
        if (t.GetComponent<Collider>() != null) line += " at " + t.position;
        // Each depth adds two spaces of indent.
        return line + "\n" + string.Concat(Enumerable.Range(0, t.childCount).Select(i => Tree(t.GetChild(i), indent + "  ")));
    }
}
