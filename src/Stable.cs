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
        // Only the yaw is copied; X minus X and Z minus Z are always zero, so pitch and roll are dropped.
        transform.eulerAngles = new Vector3(CarX - CarX, CarY, CarZ - CarZ);
    }


}
