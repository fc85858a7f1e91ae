/*
 * Two public actions that first reset Time.timeScale to 1, then either destroy this object or load
 * build scene 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pauseesc : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void resume() {
        Time.timeScale = 1;
        Destroy(gameObject);
    }

    public void mainmenu() {
        Time.timeScale = 1;
        SceneManager.LoadScene(3);
    }
}
