/*
 * Handles the player car's triggers and collisions. Touching a "Die" trigger puts the car back at
 * a fixed start point with no motion. Colliding with a "Win" object shows the win screen and
 * freezes time.
 */
using UnityEngine;

public class player : MonoBehaviour
{
    private Vector3 StartPosition = new Vector3(-48.21f, -4.59f, 44.7f);
    private Rigidbody rb;
    private Quaternion Rotation;
    public GameObject win;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Die"))
        {
            transform.rotation = Rotation;
            // The start point is a fixed world position, so it holds only for the scene it was
            // placed for.
            transform.position = StartPosition;
            // Clearing both velocities keeps the car from carrying its old momentum or spin after
            // the respawn.
            rb.angularVelocity = new Vector3(0, 0, 0);
            rb.velocity = new Vector3(0, 0, 0);
        }
    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("Win"))
        {
            win.SetActive(true);
            // Setting the time scale to zero halts physics and scaled time after the win is shown.
            Time.timeScale = 0;
        }
    }
}
