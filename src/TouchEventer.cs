/*
 * Exposes a mouse-up-as-button on this object's collider as a UnityEvent that is set up in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// マウスイベントをインスペクターから使えるようにする
/// </summary>
public class TouchEventer : MonoBehaviour
{
    [SerializeField]
    private UnityEvent onMouseUpAsButton = null;

    void OnMouseUpAsButton()
    {
        onMouseUpAsButton.Invoke();
    }
}
