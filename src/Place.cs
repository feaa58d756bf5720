/*
 * Works out the race place from the order of arrivals at a trigger. It labels the place only when
 * the object tagged "me" arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class Place : MonoBehaviour
{
    private int counter;
    public Text wtext;
    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider col)
    {
        // The counter rises for every object that enters, so the player's own entry counts too. If
        // two cars arrive first, the player makes it 3 and is shown "3rd Place".
        counter++;
        if (col.gameObject.CompareTag("me"))
        {
            // Counts above 5 leave the text unchanged.
            if (counter == 1)
            {
                wtext.text = "1st Place";
            }
            else if (counter == 2)
            {
                wtext.text = "2nd Place";
            }
            else if (counter == 3)
            {
                wtext.text = "3rd Place";
            }
            else if (counter == 4)
            {
                wtext.text = "4th Place";
            }
            else if (counter == 5)
            {
                wtext.text = "5th Place";
            }
        }
    }
}
