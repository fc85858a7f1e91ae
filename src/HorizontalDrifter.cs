/*
 * Moves this object right at 3 units per second and wraps it to x = -12.5 (z = 0) once it passes x
 * = 12.
 */
using UnityEngine;

public class HorizontalDrifter : MonoBehaviour
{
    void Start()
    {
        
    }

    
    void Update()
    {
        transform.Translate(Vector3.right * 3f * Time.deltaTime);

        if(transform.position.x > 12f)
        {
            transform.position = new Vector3(-12.5f, transform.position.y, 0);
        }
    }
}
