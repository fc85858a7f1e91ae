/*
 * A Joystick whose background appears where the pointer presses and hides on release. Once the
 * drag goes past MoveThreshold, the background is dragged along behind the pointer.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DynamicJoystick : Joystick
{
    [SerializeField]
    private float moveThreshold = 1f;

    public float MoveThreshold
    {
        get { return moveThreshold; }
        // Negative values are stored as their absolute value.
        set { moveThreshold = Mathf.Abs(value); }
    }

    protected override void Start()
    {
        // Runs the serialized value through the setter, so a negative inspector value becomes
        // positive.
        MoveThreshold = moveThreshold;
        base.Start();
        background.gameObject.SetActive(false);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
        background.gameObject.SetActive(true);
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        background.gameObject.SetActive(false);
        base.OnPointerUp(eventData);
    }

    protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (magnitude > moveThreshold)
        {
            // Radius multiplies per component. With threshold 1, radius (100,100) and magnitude
            // 1.5 toward +x, the background moves 50 units right.
            Vector2 difference = normalised * (magnitude - moveThreshold) * radius;
            background.anchoredPosition += difference;
        }
        base.HandleInput(magnitude, normalised, radius, cam);
    }
}
