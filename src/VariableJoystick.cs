/*
 * Makes a screen joystick that either stays fixed or recentres on each touch. Its Dynamic mode
 * also drags the base along when the finger goes past moveThreshold.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum JoystickType { Fixed, Floating, Dynamic}
public enum AxisOptions { Both, Horizontal, Vertical}

/// <summary>
/// A joystick that acts as the fixed, floating or dynamic kind, as its joystickType says.
/// </summary>
public class VariableJoystick : Joystick
{
    /// <summary>
    /// Only Dynamic mode uses this. Once magnitude is above it, the background moves by the excess,
    /// so a threshold of 1 and a magnitude of 1.5 with radius (100,100) shift it by 50 units along
    /// the drag direction.
    /// </summary>
    [SerializeField] private float moveThreshold = 1;
    [SerializeField] private JoystickType joystickType = JoystickType.Fixed;

    protected override void Start()
    {
        base.Start();
        // Only the fixed kind shows its background before a touch.
        background.gameObject.SetActive(joystickType == JoystickType.Fixed);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        // Floating and Dynamic move the background under the touch and show it.
        if (joystickType != JoystickType.Fixed)
        {
            background.anchoredPosition = ScreenPointToAnchoredPosition(eventData.position);
            background.gameObject.SetActive(true);
        }
        base.OnPointerDown(eventData);
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        // Floating and Dynamic hide it again on release.
        if (joystickType != JoystickType.Fixed)
            background.gameObject.SetActive(false);
        base.OnPointerUp(eventData);
    }

    protected override void HandleInput(float magnitude, Vector2 normalised, Vector2 radius, Camera cam)
    {
        if (joystickType == JoystickType.Dynamic && magnitude > moveThreshold)
        {
            Vector2 difference = normalised * (magnitude - moveThreshold) * radius;
            background.anchoredPosition += difference;
        }
        base.HandleInput(magnitude, normalised, radius, cam);
    }
}
