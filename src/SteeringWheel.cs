/*
 * The on-screen steering wheel of touch scheme 1, on the UI object tagged "Steering". The player
 * presses on the wheel and drags around its centre; the wheel turns with the drag up to
 * MaximumSteeringAngle either way, and goes back to straight at WheelReleasedSpeed degrees per
 * second once let go. GetClampedValue is the turn from -1 to 1, right positive.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SteeringWheel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float MaximumSteeringAngle = 200f;

    public float WheelReleasedSpeed = 350f;

    private float WheelAngle;

    private float WheelPrevAngle;

    private bool WheelBeingHeld;

    void Update()
    {
        if (!WheelBeingHeld)
        {
            WheelAngle = Mathf.MoveTowards(WheelAngle, 0f, WheelReleasedSpeed * Time.deltaTime);
        }

        transform.localEulerAngles = new Vector3(0f, 0f, -WheelAngle);
    }

    public float GetClampedValue()
    {
        return WheelAngle / MaximumSteeringAngle;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        WheelBeingHeld = true;
        WheelPrevAngle = PointerAngle(eventData.position);
    }

    public void OnDrag(PointerEventData eventData)
    {
        float angle = PointerAngle(eventData.position);
        WheelAngle = Mathf.Clamp(WheelAngle + Mathf.DeltaAngle(WheelPrevAngle, angle), -MaximumSteeringAngle, MaximumSteeringAngle);
        WheelPrevAngle = angle;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        OnDrag(eventData);
        WheelBeingHeld = false;
    }

    // Clockwise from straight up around the wheel's centre, so a drag to the right turns right.
    float PointerAngle(Vector2 position)
    {
        return Mathf.Atan2(position.x - transform.position.x, position.y - transform.position.y) * Mathf.Rad2Deg;
    }
}
