using UnityEngine;
using UnityEngine.SceneManagement;

public class dontdestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    { 
        DontDestroyOnLoad(gameObject);
        Scene scene = SceneManager.GetActiveScene();
        // The object survives loads into other scenes but is destroyed on arriving in scene 1 or
        // 2.
        if (scene.buildIndex == 1)
        {
            Destroy(this.gameObject);
        }
        else if(scene.buildIndex == 2)
        {
            Destroy(this.gameObject);
        }
    }
}
