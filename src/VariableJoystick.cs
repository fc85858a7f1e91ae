using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Joystick modes shared by the joystick scripts.
/// </summary>
public enum JoystickType { Fixed, Floating, Dynamic}
public enum AxisOptions { Both, Horizontal, Vertical}
