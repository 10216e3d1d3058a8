/*
 * Times how long something stays inside the parking trigger. After three seconds in levels 3, 8 or
 * 13, it locks the vehicle in place and hands control to the excavator view. canMoveCamera makes
 * Update glide the local camera to the excavator viewpoint. ChkSandLoaded later clears that flag
 * and uses UI and Joystick to end the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChkTruckParked : MonoBehaviour {
	float curr_time;
	public GameObject parkingImage;
	public GameObject UI;
	public GameObject Joystick;
	public GameObject localCamera;
	public bool canMoveCamera = false;

	public GameObject driver;
	bool isDriver = false;
	void Start() {
	}
	void MoveCameraToDriver() {
		GameObject.Find("Main Camera").transform.position =
			Vector3.Lerp(GameObject.Find("Main Camera").transform.position,
				GameObject.Find("CameraPositionEnd").transform.position, Time.deltaTime);
		GameObject.Find("Main Camera").transform.LookAt(driver.transform);
	}
	void Update() {
		if (canMoveCamera) {
			MoveCamera();
		}
		if(isDriver) {
			MoveCameraToDriver();
		}
	}
	void OnTriggerStay(Collider other) {

		// Progress keeps its value when the object leaves, because only completion resets it;
		// after 1.5 s inside, the fill is 0.5.
		if(curr_time <= 3) {
			curr_time += Time.deltaTime;
			parkingImage.GetComponent<Image>().fillAmount = curr_time/3;
		}
		else {
			curr_time = 0;
			if(Application.loadedLevel == 3 || Application.loadedLevel == 8 || Application.loadedLevel == 13) {
				GameObject.Find("UIController").GetComponent<UIController>().isBrake(true);
				UI.SetActive(false);
				Joystick.SetActive(true);
				// Freezing all position and rotation axes stops physics from moving Bus1.
				GameObject.Find("Bus1").GetComponent<Rigidbody>().constraints = 
					RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ
						| RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;

				
				if(parkingImage.activeSelf) {
					localCamera.GetComponents<MonoBehaviour>()[0].enabled = false;
					GameObject.Find("Bus1").transform.position = GameObject.Find("ExcavatorPosition").transform.position;
					// 1800 degrees is five full turns, so the yaw ends up matching 0.
					GameObject.Find("Bus1").transform.localEulerAngles = 
						new Vector3(GameObject.Find("Bus1").transform.localEulerAngles.x, 1800, GameObject.Find("Bus1").transform.localEulerAngles.z);
					canMoveCamera = true;
				}
				parkingImage.SetActive(false);
				GameObject.Find("arrowOnExcavator").SetActive(false);
				transform.GetChild(0).gameObject.SetActive(false);
				// Disabling the collider stops further OnTriggerStay calls, so this completion
				// block runs once.
				GetComponent<BoxCollider>().enabled = false;

			}
			
		}
	}

	void ChangeScene() {
		
		AutoFade.LoadLevel(Application.loadedLevel + 1, 0.5f, 0.5f, Color.black);
	}
	void MoveCamera() {
		localCamera.transform.position = Vector3.Lerp(localCamera.transform.position, 
			GameObject.Find("CameraPositionForExcavator").transform.position, Time.deltaTime);
		localCamera.transform.LookAt(GameObject.Find("CameraLookAt").transform);

	}
}
