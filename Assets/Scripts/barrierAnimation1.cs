/*
 * Behaves as barrierAnimation: once the object named Bus1 is within 10 units, this object's second
 * child eases each frame towards x 1 and z 90, keeping its starting y.
 */
using UnityEngine;

public class barrierAnimation1 : MonoBehaviour
{
    GameObject barrierLeft;
    GameObject barrierRight;

    Vector3 barrierRotation;
    Vector3 barrierRotation2;



    GameObject vehicle;

    bool isRotate;

    float speed = 1;

    // Use this for initialization
    void Start()
    {
        // The bus is looked up only once here, so Bus1 must already exist when Start runs.
        vehicle = GameObject.Find("Bus1");

        // Needs at least two children, because GetChild throws otherwise.
        barrierLeft = transform.GetChild(1).gameObject;

        barrierRotation = new Vector3(1, barrierLeft.transform.eulerAngles.y, 90);

    }
    void RotationEnable()
    {
        isRotate = true;
    }

    // Update is called once per frame
    void Update()
    {

        if (Vector3.Distance(transform.position, vehicle.transform.position) < 10)
        {
            isRotate = true;

        }

        if (isRotate)
        {
            barrierLeft.transform.eulerAngles = Vector3.Lerp(barrierLeft.transform.eulerAngles, barrierRotation, Time.deltaTime / speed);
        }

    }
}
