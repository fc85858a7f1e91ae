/*
 * Public methods that load build scene 1, 2 or 4 by index, or quit the application. Start and
 * Update are empty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FourButton : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void LoadSceneOne() {
        SceneManager.LoadScene(1);
    }

    public void LoadSceneTwo() {
        SceneManager.LoadScene(2);
    }

    public void LoadSceneFour() {
        SceneManager.LoadScene(4);
    }

    public void QuitGame() {
        // Has no effect when running inside the Unity editor.
        Application.Quit();
    }
}
