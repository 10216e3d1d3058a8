using UnityEngine;

/// <summary>
/// Follows target from behind and above, looking at it. UIController.CamPos picks the view: 0 the
/// far one, 1 the near one. It must be the camera's first script: ChkTruckParked disables the
/// first one to take the camera over.
/// </summary>
public class VehicleCamera : MonoBehaviour {

	public Transform target;
	public float distance = 12;
	public float height = 5;
	public float nearDistance = 6;
	public float nearHeight = 3;

	UIController controls;

	// Use this for initialization
	void Start () {
		controls = GameObject.Find("UIController").GetComponent<UIController>();
	}

	void LateUpdate () {
		bool isNear = controls.CamPos == 1;
		transform.position = target.position - target.forward*(isNear ? nearDistance : distance) + new Vector3(0, isNear ? nearHeight : height, 0);
		transform.LookAt(target);
	}
}
