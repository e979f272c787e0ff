// Stand-in for the text-effect asset's EffectManager: nothing is drawn; it keeps the text it shows and
// counts the animations it was asked to play, so the screen can be read.
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public string text = "";
    public int animations;

    public void SetText(string newText, bool forceReset)
    {
        text = newText;
    }

    public void PlayAnimation() { PlayAnimation(0f); }
    public void PlayAnimation(float delay) { animations++; }
    public void ResetAnimation() { animations = 0; }
}
