/*
 * Moves the shot up at `speed` units per second. Once it reaches y = 7.53, it destroys the shot
 * and any parent object.
 */
using UnityEngine;

public class Lazer : MonoBehaviour
{
    [SerializeField] private float speed = 8.0f;

    void Start()
    {
        
    }

    void Update()
    {
        movement();
    }

    void movement()
    {
        transform.Translate(Vector3.up * speed * Time.deltaTime);

        if(transform.position.y >= 7.53f)
        {
            if(transform.parent)
                Destroy(transform.parent.gameObject);

            Destroy(this.gameObject);
        }
    }
}
