/*
 * A Joystick that adds nothing to the base class.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FixedJoystick : Joystick {
 
}
