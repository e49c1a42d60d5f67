using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The screen area that fires while it is pressed.
/// </summary>
public class FireZone : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool CanFire { get; private set; }

    public void OnPointerDown(PointerEventData data)
    {
        CanFire = true;
    }

    public void OnPointerUp(PointerEventData data)
    {
        CanFire = false;
    }
}
