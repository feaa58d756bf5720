using UnityEngine;

public class Stable : MonoBehaviour
{
    public GameObject theCar;

    public float CarX;

    public float CarY;

    public float CarZ;


    // Update is called once per frame
    void Update()
    {
        CarX = theCar.transform.eulerAngles.x;
        CarY = theCar.transform.eulerAngles.y;
        CarZ = theCar.transform.eulerAngles.z;
        // Only the yaw and roll are copied; X minus X is always zero, so the pitch is dropped.
        transform.eulerAngles = new Vector3(CarX - CarX, CarY, CarZ - CarZ);
    }


}
