/*
 * Scrolls this object down at 6 units per second and moves it to y = 8.05 (z = 0) once it passes
 * below y = -5.8.
 */
using UnityEngine;

public class DescendingScroller : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(Vector3.down * 6f * Time.deltaTime);

        if(transform.position.y < -5.8f)
        {
            transform.position = new Vector3(transform.position.x, 8.05f, 0);
        }
    }
}
