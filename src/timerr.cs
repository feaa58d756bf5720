/*
 * Counts down whole seconds from secondsLeft and shows them as "N seconds left". When the count
 * hits zero, it writes "you lost", freezes game time and shows the lose object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class timerr : MonoBehaviour
{
    public int secondsLeft = 120;
    public GameObject textDisplay;
    public bool takingAway = false;
    public Text lText;
    public GameObject lose;

    // Start is called before the first frame update
    void Start()
    {
        textDisplay.GetComponent<Text>().text = secondsLeft.ToString() + " seconds left";
    }

    void Update()
    {
        // takingAway allows only one pending tick at a time, and the secondsLeft check stops new
        // ticks after zero.
        if (takingAway == false && secondsLeft > 0)
        {
            StartCoroutine(TimerTake());
        }
    }

    IEnumerator TimerTake()
    {
        takingAway = true;
        // WaitForSeconds uses scaled time, so a pause with a zero time scale also stops the
        // countdown.
        yield return new WaitForSeconds(1);
        // With the default of 120, the count reaches zero after 120 ticks of one second each.
        secondsLeft -= 1;
        if (secondsLeft < 10)
        {
            textDisplay.GetComponent<Text>().text = secondsLeft.ToString() + " seconds left";
        }
        else
            textDisplay.GetComponent<Text>().text = secondsLeft.ToString() + " seconds left";
        if (secondsLeft == 0)
        {
            // lText holds the loss message and is separate from the countdown display.
            lText.text = "you lost";
            Time.timeScale = 0;
            lose.SetActive(true);
        }
        else
            textDisplay.GetComponent<Text>().text = secondsLeft.ToString() + " seconds left";
        takingAway = false;
    }
}
