using UnityEngine;

public static class Constants
{
    //z value of face mesh
    public static float FaceZ = 25;
    /// <summary>
    /// Placement code uses these both as world z and as viewport depth.
    /// </summary>
    public static float StandardZ = 20;
    public static float EffectZ = 10;
    public static float HudZ = 8;
}
