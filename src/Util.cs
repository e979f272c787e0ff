using UnityEngine;
using SonyMobile.AREffect.Theme.Unity;

public static class Util
{
    /// <summary>
    /// Calls OnReceiveMessage on every IReceiver of target.
    /// </summary>
    public static void SendMessage(GameObject sender, GameObject target, string message)
    {
        foreach (IReceiver receiver in target.GetComponents<IReceiver>())
        {
            receiver.OnReceiveMessage(sender, message, null);
        }
    }

    /// <summary>
    /// The first AREffectEffector on the transform or its parents, else null.
    /// </summary>
    public static AREffectEffector SearchParentEffector(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            AREffectEffector effector = t.GetComponent<AREffectEffector>();
            if (effector != null)
            {
                return effector;
            }
        }
        return null;
    }

    /// <summary>
    /// True while the scene still stands as SceneController.Reset left it.
    /// </summary>
    public static bool IsResetted()
    {
        return SceneController.resetted;
    }
}
