/*
 * Tracks the score, the high score, two lives images and the game-over display for a round. The
 * active scene's build index decides which high score is used: index 1 reads and writes the "high"
 * key in PlayerPrefs and index 2 the "highm" key. Other scripts call uiscoreupdater, Updatelives,
 * Updatelives2 and deadbro. When deadbro reaches the death limit for the scene, the spawn manager
 * is told to stop, the high score is saved and the game-over text starts blinking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameUi : MonoBehaviour {
    [SerializeField]
    private Text scoretext;
    [SerializeField]
    private Text highscoretext;

    [SerializeField]
    private Sprite[] livess;
    [SerializeField]
    private Image livesimg;
    [SerializeField] 
    private Image livesimg2;
    [SerializeField]
    private GameObject gameover_text;
    [SerializeField]
    private GameObject restarttext;
    /// <summary>
    /// Running total for the round; it is compared with the stored high score only when gameover
    /// runs.
    /// </summary>
    private int score = 0;
    private int deaths = 0;
    private spawn_manager spawnmanager;
    Scene currsc;
    int highscore;
    int highmulti;
    // Start is called before the first frame update
    void Start() {

        // In scenes other than index 1 or 2 the high score text keeps its editor value and
        // highscoreupdater never saves anything.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            highscore = PlayerPrefs.GetInt("high",0);
            highscoretext.text = "High Score: " + highscore;
        }
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            highmulti = PlayerPrefs.GetInt("highm", 0);
            highscoretext.text = "High Score: " + highmulti;
        }

        currsc = SceneManager.GetActiveScene();

        // Requires a scene object named exactly "spawn_manager" that carries that component,
        // otherwise this line throws.
        spawnmanager = GameObject.Find("spawn_manager").GetComponent<spawn_manager>();
        scoretext.text = "Score: " + 0;
        gameover_text.SetActive(false);
        restarttext.SetActive(false);

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Saves only when the round beats the stored value: with "high" at 40 and score 55, both the
    /// key and the label become 55, while a score of 40 leaves them unchanged.
    /// </summary>
    public void highscoreupdater() {

        if(SceneManager.GetActiveScene().buildIndex == 1 && score > highscore) {
            highscore = score;
            PlayerPrefs.SetInt("high", highscore);
            highscoretext.text = "High Score: " + highscore;
        }

        if (SceneManager.GetActiveScene().buildIndex == 2 && score > highmulti) {
            highmulti = score;
            PlayerPrefs.SetInt("highm", highmulti);
            highscoretext.text = "High Score: " + highmulti;
        }

    }


    public void uiscoreupdater(int points) {
        score = score + points;
        scoretext.text = "Score: " + score;
    }

    /// <summary>
    /// currliv is used directly as an index into livess, so it must lie between 0 and livess.Length
    /// - 1.
    /// </summary>
    public void Updatelives(int currliv) {
        livesimg.sprite = livess[currliv];
    }

    public void Updatelives2(int currliv) {
        livesimg2.sprite = livess[currliv];
    }

    /// <summary>
    /// Each call counts one death. Scene index 1 ends at the first call, and index 2 ends only at
    /// the second. Because the checks use equality, later calls never trigger gameover again.
    /// </summary>
    public void deadbro() {
        deaths = deaths + 1;
        if (deaths == 1 && currsc.buildIndex == 1) {
            spawnmanager.Onplayerdeath();
            gameover();
        }
        if (deaths == 2 && currsc.buildIndex == 2) {
            spawnmanager.Onplayerdeath();
            gameover();
        }

    }


    public void gameover() {
        restarttext.SetActive(true);
        highscoreupdater();
        StartCoroutine(gameoverie());
    }

    /// <summary>
    /// Loops forever, showing the text for 0.5 s and hiding it for 0.5 s. It ends only when this
    /// object is disabled or destroyed, for example by a scene reload.
    /// </summary>
    IEnumerator gameoverie() {
        while (true) {
            gameover_text.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            gameover_text.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }

}
