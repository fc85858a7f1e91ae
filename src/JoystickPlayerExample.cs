/*
 * Each physics step pushes the rigidbody across the XZ plane, using the joystick's vertical axis
 * as forward and its horizontal axis as right.
 */
using UnityEngine;

public class JoystickPlayerExample : MonoBehaviour
{
    public float speed;
    public VariableJoystick variableJoystick;
    public Rigidbody rigidBody;
    
    


    public void FixedUpdate()
    {
        Vector3 direction = Vector3.forward * variableJoystick.Vertical + Vector3.right * variableJoystick.Horizontal;
        // VelocityChange ignores mass. Scaling by fixedDeltaTime makes speed a per-second rate.
        rigidBody.AddForce(direction * speed * Time.fixedDeltaTime, ForceMode.VelocityChange);
    }
}
