/*
 * Lets the left and right arrow keys cycle through the bikes array, keeping exactly the selected
 * bike active. The index wraps at both ends.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    public GameObject[] bikes;

    private int curBikeNo = 0;
    private void Start()
    {
        SetBike(curBikeNo);

    }
    /// <summary>
    /// Deactivating every entry first ensures only the chosen bike remains visible.
    /// </summary>
    private void SetBike (int bikeNo)
    {
        foreach(GameObject bike in bikes)
        {
            bike.SetActive(false);
        }

        bikes[bikeNo].SetActive(true);
    }
  
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            curBikeNo += 1;
            // Stepping past the last index wraps to 0, so with three bikes, 2 goes to 0.
            if (curBikeNo >= bikes.Length)
            {
                curBikeNo = 0;
                SetBike(curBikeNo);
            }
            else
            {
                SetBike(curBikeNo);
            }

        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            curBikeNo -= 1;
            // Stepping below 0 wraps to the last bike.
            if (curBikeNo < 0)
            {
                curBikeNo = bikes.Length-1;
                SetBike(curBikeNo);
            }
            else
            {
                SetBike(curBikeNo);
            }
        }

    }
}
