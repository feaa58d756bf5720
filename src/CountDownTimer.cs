/*
 * Counts whole seconds down from secondsLeft and writes them as "00:SS". When it reaches zero, it
 * freezes game time and shows the lose object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CountDownTimer : MonoBehaviour
{
    public int secondsLeft = 10;
    public GameObject textDisplay;
    public bool takingAway = false;
    public GameObject lose;

    // Start is called before the first frame update
    void Start()
    {
        textDisplay.GetComponent<Text>().text = "00:" + secondsLeft;
    }

    void Update()
    {
        // takingAway is true while a one-second tick is pending, so at most one coroutine runs and
        // the count drops once per second rather than once per frame.
        if (takingAway == false && secondsLeft > 0)
        {
            StartCoroutine(TimerTake());
        }
    }

    IEnumerator TimerTake()
    {
        takingAway = true;
        yield return new WaitForSeconds(1);
        secondsLeft -= 1;
        // Values under 10 get a padding zero, so 9 shows as "00:09".
        if (secondsLeft < 10)
        {
            textDisplay.GetComponent<Text>().text = "00:0" + secondsLeft;
            if (secondsLeft == 0)
            {
                // A time scale of zero stops gameplay, and Update stops starting ticks because
                // secondsLeft is no longer above zero.
                Time.timeScale = 0;
                lose.SetActive(true);
            }
        }
        else
            textDisplay.GetComponent<Text>().text = "00:" + secondsLeft;
        takingAway = false;
    }
}
