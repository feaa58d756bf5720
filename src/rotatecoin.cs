/*
 * Spins the object about Y at 45 degrees per second, independent of frame rate.
 */
using UnityEngine;

public class rotatecoin : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        transform.Rotate(new Vector3(0, 45, 0) * Time.deltaTime);
    }
}
