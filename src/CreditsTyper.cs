/*
 * Types a fixed credit line into a UI Text, adding one character every `time` seconds from a
 * coroutine that Start launches. Meanwhile, Update loads build scene 3 whenever Escape is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CreditsTyper : MonoBehaviour
{
    [SerializeField] private Text dev;
    /// <summary>
    /// Delay in seconds after each character. With 0.1, the last of the 23 characters appears after
    /// 2.2 seconds.
    /// </summary>
    [SerializeField] private float time;

    void Start()
    {
        StartCoroutine(typeline());
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Loading another scene destroys this object, which also stops the typing coroutine
            // partway through the line.
            SceneManager.LoadScene(3);
        }
    }

    IEnumerator typeline()
    {
        // Plain assignment replaces any text set in the editor. Each later step appends exactly
        // one character before waiting.
        dev.text = "D";
        yield return new WaitForSeconds(time);

        dev.text += "E";
        yield return new WaitForSeconds(time);

        dev.text += "V";
        yield return new WaitForSeconds(time);

        dev.text += "E";
        yield return new WaitForSeconds(time);

        dev.text += "L";
        yield return new WaitForSeconds(time);

        dev.text += "O";
        yield return new WaitForSeconds(time);

        dev.text += "P";
        yield return new WaitForSeconds(time);

        dev.text += "E";
        yield return new WaitForSeconds(time);

        dev.text += "D";
        yield return new WaitForSeconds(time);

        dev.text += " ";
        yield return new WaitForSeconds(time);

        dev.text += "B";
        yield return new WaitForSeconds(time);

        dev.text += "Y";
        yield return new WaitForSeconds(time);

        dev.text += " ";
        yield return new WaitForSeconds(time);

        dev.text += "-";
        yield return new WaitForSeconds(time);

        dev.text += " ";
        yield return new WaitForSeconds(time);

        dev.text += "J";
        yield return new WaitForSeconds(time);

        dev.text += "O";
        yield return new WaitForSeconds(time);

        dev.text += "H";
        yield return new WaitForSeconds(time);

        dev.text += "N";
        yield return new WaitForSeconds(time);

        dev.text += " ";
        yield return new WaitForSeconds(time);

        dev.text += "D";
        yield return new WaitForSeconds(time);

        dev.text += "O";
        yield return new WaitForSeconds(time);

        dev.text += "E";
        yield return new WaitForSeconds(time);
    }
}
