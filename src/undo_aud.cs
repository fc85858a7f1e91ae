/*
 * Persists across scenes and tracks the current and previous build index every frame. Playback
 * starts on a scene change unless the scene left was 0, 3 or 4. It is paused on any frame spent in
 * a scene other than 3 or 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class undo_aud : MonoBehaviour
{
    [SerializeField] private int cur;
    [SerializeField] private int last;
    void Start()
    {
        cur = SceneManager.GetActiveScene().buildIndex;
        gameObject.GetComponent<AudioSource>().Pause();
        DontDestroyOnLoad(gameObject);
    }

    
    void Update()
    {
        lastsc();
    }

    void lastsc () {
        if(cur != SceneManager.GetActiveScene().buildIndex)
        {
            
            last = cur;
            cur = SceneManager.GetActiveScene().buildIndex;
            // For example, going from scene 1 to scene 3 starts playback, going from 3 to 4 leaves
            // it unchanged, and entering scene 1 pauses it on that same frame.
            if(last != 0 && last != 3 && last != 4) {
                gameObject.GetComponent<AudioSource>().Play();
            }
            
        }

         if(cur != 3 && cur != 4) {
                gameObject.GetComponent<AudioSource>().Pause();
            }
    }
}
