/*
 * Counts down timeRemaining each frame using frame time and shows it as MM:SS. Once it is used up,
 * it clamps to zero, stops, freezes game time and shows the lose object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float timeRemaining = 210;
    public bool timerIsRunning = false;
    public Text timeText;
    public GameObject lose;

    public bool finished;
    // Start is called before the first frame update
    void Start()
    {
        timerIsRunning = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timerIsRunning)
        {
            if (timeRemaining > 0)
            {
                // Frame time is scaled, so the countdown pauses whenever the time scale is zero.
                timeRemaining -= Time.deltaTime;
                DisplayTime(timeRemaining);
            }
            else
            {
                Debug.Log("Time has run out!");
                timeRemaining = 0;
                // Clearing the flag makes this branch run only once.
                timerIsRunning = false;
                Time.timeScale = 0;
                lose.SetActive(true);
            }
        }
    }

    void DisplayTime(float timeToDisplay)
    {
        // Adding one second rounds the display up. For example, 209.4 becomes 210.4, which is 3
        // minutes and 30 seconds, shown as "03:30".
        timeToDisplay += 1;
        float minutes = Mathf.FloorToInt(timeToDisplay / 60);
        float seconds = Mathf.FloorToInt(timeToDisplay % 60);
        timeText.text = string.Format("{0:00}:{1:00}", minutes, seconds);

    }
}
