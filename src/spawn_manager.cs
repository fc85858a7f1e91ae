/*
 * Spawns enemies and powerups on timers until the player dies, and owns the pause menu and the
 * restart key. spawn must be called to start the timers. Onplayerdeath stops them and makes R
 * reload the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class spawn_manager : MonoBehaviour {
    [SerializeField]
    private GameObject enemyprefab;
    [SerializeField]
    private GameObject enemycontainer;
    private bool isdead;
    [SerializeField]
    private GameObject[] powerups;
    [SerializeField]
    private AudioClip powerbuzz;
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private GameObject menu;
    private GameObject pausemenu;
    /// <summary>
    /// Two enemy routines run side by side, so about two enemies appear every 2 seconds. Each
    /// further call adds more routines.
    /// </summary>
    public void spawn() { 
        StartCoroutine(SpawnEnemyRoutine());
        StartCoroutine(SpawnEnemyRoutine());
        StartCoroutine(SpawnPowerupRoutine());
    }

    /// <summary>
    /// The clip is assigned once here; powerupsound replays the same clip on every pickup.
    /// </summary>
    private void Start() {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = powerbuzz;
    }

    private void Update() {

        Scene scene = SceneManager.GetActiveScene();

        // The pausemenu check stops a second menu from appearing. Setting timeScale to 0 also
        // freezes the WaitForSeconds timers below.
        if (Input.GetKeyDown(KeyCode.Escape) && !pausemenu) {
            pausemenu = Instantiate(menu, transform.position, Quaternion.identity);
            Time.timeScale = 0;
        }
        // R restarts the scene only after a death, and only in scenes with build index 1 or 2.
        if (isdead == true && Input.GetKeyDown(KeyCode.R))
        {

            if (scene.buildIndex == 1)
            {
                SceneManager.LoadScene(1);
            }

            if (scene.buildIndex == 2)
            {
                SceneManager.LoadScene(2);
            }

        }
    }
    IEnumerator SpawnEnemyRoutine() {
        // The condition is checked again only after each wait and spawn. A routine already waiting
        // when death happens still spawns one more enemy.
        while (isdead == false) {
            yield return new WaitForSeconds(2.0f);
            GameObject newenemy = Instantiate(enemyprefab, transform.position, Quaternion.identity);
            newenemy.transform.parent = enemycontainer.transform;
        }
    }
    IEnumerator SpawnPowerupRoutine() {
        while (isdead == false) {
            // The integer form of Random.Range leaves out its upper bound, so waits are 6 to 9
            // whole seconds. Likewise the index below is 0 to 3, which needs at least four
            // powerups.
            yield return new WaitForSeconds(Random.Range(6, 10));
            // Powerups appear at a random x from -9.5 to 9.5, at a fixed height of 8.08.
            Vector3 position = new Vector3(Random.Range(-9.5f, 9.5f), 8.08f);
            Instantiate(powerups[Random.Range(0,4)], position, Quaternion.identity);
        }
    }

    public void Onplayerdeath() {
        // This flag is never reset. A restart reloads the scene, which creates a new instance with
        // isdead false.
        isdead = true;
    }

    public void powerupsound() {
        audioSource.Play();
    }


}
