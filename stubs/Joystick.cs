// Replacement for the Joystick Pack asset (outside code, not served by a registry), written from
// its callers: a pointer pressed and dragged on the joystick's RectTransform gives Horizontal and
// Vertical as its offset from the joystick's position over the radius, within the unit circle.
using UnityEngine;
using UnityEngine.EventSystems;

public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float radius = 50;
    Vector2 input;

    public float Horizontal => input.x;
    public float Vertical => input.y;

    public void OnPointerDown(PointerEventData eventData) => OnDrag(eventData);

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 offset = (eventData.position - (Vector2)transform.position) / radius;
        input = offset.magnitude > 1 ? offset.normalized : offset;
    }

    public void OnPointerUp(PointerEventData eventData) => input = Vector2.zero;
}

public class VariableJoystick : Joystick { }
