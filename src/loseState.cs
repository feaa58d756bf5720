/*
 * Ranks the player from the order of cars leaving a trigger. Each object tagged "enemy" that exits
 * before the player raises c. When the player exits, c picks the place and whether the win or lose
 * object is shown. Game time then freezes.
 */
using UnityEngine;
using UnityEngine.UI;

public class loseState : MonoBehaviour
{
    public Text wtext;
    public int c;
    public GameObject win;
    public GameObject lose;

    void Update()
    {
        
    }
    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("enemy"))
        {
            c++;
            // Four exits means all four other cars finished first, so the player is fifth and
            // loses without needing to exit.
            if (c == 4)
            {
                wtext.text = "fifth place";
                Time.timeScale = 0;
                lose.SetActive(true);
            }
        }
        else if (col.gameObject.CompareTag("me"))
        {
            // First and second show the win object, third and fourth show the lose object, and any
            // higher count falls to fifth.
            if (c == 0)
            {
                wtext.text = "first place";
                win.SetActive(true); 
            }
            else if (c == 1)
            {
                wtext.text = "second place";
                win.SetActive(true); 
            }
            else if (c == 2)
            {
                wtext.text = "third place";
                lose.SetActive(true);
            }
            else if (c == 3)
            {
                wtext.text = "fourth place";
                lose.SetActive(true);
            }
            else
            {
                wtext.text = "fifth place";
                lose.SetActive(true);
            }
            // Freezing time here applies to every player outcome.
            Time.timeScale = 0;
        }
    }
}
