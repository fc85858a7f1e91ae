/*
 * Keeps this object alive across scene loads from Start onward.
 */
using UnityEngine;

public class highscorer : MonoBehaviour
{
    
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        
    }
}
