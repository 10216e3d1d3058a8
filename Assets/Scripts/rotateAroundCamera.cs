using UnityEngine;

/// <summary>
/// Off until GameManager.LevelSuccess enables it: circles the camera around Bus1, looking at it.
/// It comes after VehicleCamera on the camera, so its LateUpdate has the last word.
/// </summary>
public class rotateAroundCamera : MonoBehaviour {

	public float radius = 12;
	public float height = 6;
	public float degreesPerSecond = 30;

	float angle;

	void LateUpdate () {
		Transform bus = GameObject.Find("Bus1").transform;
		angle += degreesPerSecond*Time.deltaTime;
		transform.position = bus.position + new Vector3(Mathf.Sin(angle*Mathf.Deg2Rad)*radius, height, Mathf.Cos(angle*Mathf.Deg2Rad)*radius);
		transform.LookAt(bus);
	}
}
