/*
 * Closes the linked SubMenu when a pointer goes down on this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SubMenuOutSideHandler : MonoBehaviour, IPointerDownHandler {
    public SubMenu subMenu;

    public void OnPointerDown (PointerEventData eventData) {
        subMenu.Hide();
    }
}
