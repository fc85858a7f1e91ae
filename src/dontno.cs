/*
 * Marks this object to persist across scene loads, repeating the call every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class dontno : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        DontDestroyOnLoad(gameObject);
    }
}
