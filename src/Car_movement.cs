/*
 * Drives a car each physics step from player input. The vertical axis sets motor torque on all
 * four wheel colliders. The horizontal axis steers the two front wheels, and the steering range
 * widens as the body's speed rises.
 */
using UnityEngine;

public class Car_movement : MonoBehaviour
{
    public GameObject Wheel_FR;
    public GameObject Wheel_FL;
    public GameObject Wheel_BR;
    public GameObject Wheel_BL;
    public WheelCollider W_FL;
    public WheelCollider W_FR;
    public WheelCollider W_BL;
    public WheelCollider W_BR;

    public float Torque = 1000;
    public float loweststeerspeed = 20;
    public float loweststeerAngle = 70;
    public float higheststeerAngle = 100;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        carMovement();
    }

    private void carMovement()
    {
        // Torque is scaled by the axis and 50, so the default 1000 at full forward input (1) gives
        // 50000. A negative axis drives in reverse.
        W_BL.motorTorque = Torque * Input.GetAxis("Vertical") * 50;
        W_BR.motorTorque = Torque * Input.GetAxis("Vertical") * 50;
        W_FR.motorTorque = Torque * Input.GetAxis("Vertical") * 50;
        W_FL.motorTorque = Torque * Input.GetAxis("Vertical") * 50;

        //Steering
        float speedfactor = GetComponent<Rigidbody>().velocity.magnitude / loweststeerspeed;
        // Lerp clamps the factor to 0..1, so with the defaults a stopped car gets 70, a car at 10
        // gets 85, and any speed of 20 or more gets 100.
        float currentsteerangle = Mathf.Lerp(loweststeerAngle, higheststeerAngle, speedfactor);
        currentsteerangle *= Input.GetAxis("Horizontal");
        W_FL.steerAngle = currentsteerangle;
        W_FR.steerAngle = currentsteerangle;
    }
}
