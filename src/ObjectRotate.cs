/*
 * Spins the object about Y at speed degrees per second until a touch is present. While a finger
 * moves, the drag sets the yaw directly.
 */
using UnityEngine;

public class ObjectRotate : MonoBehaviour
{
    public float speed;

    private Vector2 FirstTouchPos;
    private Vector2 LastTouchPos;

    float x;
    float xMinLimit = -360f;
    float xMaxLimit = 360f;

    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Each axis unit turns the object by 250 × 0.007 = 1.75 degrees. The sign is
                // subtracted, so dragging right turns the object left.
                x -= Input.GetAxis("Mouse X") * 250 * 0.007f;
                x = ClampXAngle(x, xMinLimit, xMaxLimit);
                Quaternion xQuaternion = Quaternion.Euler(0, x, 0);
                transform.rotation = xQuaternion;                
            }
        }
        else
        {
            // The rotation is relative and scaled by frame time, so the spin rate does not depend
            // on the frame rate.
            transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
        }
       
    }

    /// <summary>
    /// Wraps the angle by one turn if it falls outside ±360, then clamps it to min..max. For
    /// example, 370 becomes 10.
    /// </summary>
    float ClampXAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Flips the sign of speed, which reverses the automatic spin direction.
    /// </summary>
    private void rotateRight()
    {
        speed *= -1;
    }

    private void rotateLeft()
    {
        speed *= 1;
    }
}
