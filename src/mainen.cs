/*
 * Starts at y = 8.39 and falls at 4 units per second, jumping to y = 11 after passing -6.7. Its x
 * never changes.
 */
using UnityEngine;

public class mainen : MonoBehaviour
{

    
    void Start()
    {
        transform.position = new Vector3(transform.position.x, 8.39f, 0);
    }

    void Update()
    {
        transform.Translate(Vector3.down * 4f * Time.deltaTime);

        if(transform.position.y < -6.7f)
        {
            transform.position = new Vector3(transform.position.x, 11f, 0);
        }
    }
}
