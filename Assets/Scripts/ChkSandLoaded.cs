/*
 * Drives the sand-loading step. Two trigger volumes share this script and are told apart by object
 * name. In "mudOutside", a rising end-arm z angle puts sand in the arm. In "BodyBack", once arm
 * sand exists, a falling angle puts sand in the truck. Update animates those scales, and a delayed
 * coroutine ends the level once truck sand is active.
 */
using UnityEngine;
using System.Collections;

public class ChkSandLoaded : MonoBehaviour {
	public GameObject sandInArm;
	public GameObject SandnInTruck;
	private float lastVal;
	private float currentVal;
	private bool isInverting = false;
	private bool isOutwards = false;
	private GameObject EndArm;
	bool levelCompCalled = false;
	float curr_time;
	Vector3 newScale;
	Vector3 originalScale;
	void Start() {
		EndArm = GameObject.Find("EndArmParent");
		lastVal = EndArm.transform.localEulerAngles.z;
		currentVal = EndArm.transform.localEulerAngles.z;
		// The shrink target for the mud pile is this object's own scale divided by 1.5, so (3,3,3)
		// becomes (2,2,2).
		newScale = new Vector3(transform.localScale.x/1.5f,transform.localScale.y/1.5f,transform.localScale.z/1.5f);
		originalScale = SandnInTruck.transform.localScale;
		// Truck sand starts invisible; once it is activated, Update grows it toward twice
		// originalScale.
		SandnInTruck.transform.localScale = Vector3.zero;
	}

	void Update() {
		if(sandInArm.activeSelf && transform.name == "mudOutside") {
			// Lerping by deltaTime closes about a deltaTime fraction of the remaining gap each
			// frame (roughly 1/60 at 60 fps), so the target is approached but never exactly
			// reached.
			transform.localScale = Vector3.Lerp(transform.localScale, newScale, Time.deltaTime);
		}

		if(SandnInTruck.activeSelf) {

			SandnInTruck.transform.localScale = Vector3.Lerp(
				SandnInTruck.transform.localScale, originalScale*2, Time.deltaTime);
			sandInArm.transform.localScale = Vector3.Lerp(sandInArm.transform.localScale, 
				Vector3.zero, Time.deltaTime);
			
		}
	}
	void OnTriggerStay(Collider other) {
		currentVal = EndArm.transform.localEulerAngles.z;
		if(transform.name == "mudOutside") {
			checkEndArmInwards();
			if(isInverting) {
				sandInArm.SetActive(true);
				EnableParticleOnSand();
			}
			
		}
			
		if (transform.name == "BodyBack") {
			if(sandInArm.activeSelf) {
				checkEndArmOutwards();
					
			}
			if(isOutwards) {
				SandnInTruck.SetActive(true);
				EnableParticleOnTruck();
				GameObject.Find("Particle DustSS").GetComponent<ParticleSystem>().enableEmission = false;
			}
		}
		// The angle is stored after the checks so the next physics step compares against this
		// step's angle.
		lastVal = EndArm.transform.localEulerAngles.z;

		// A coroutine starts on every trigger-stay step; levelCompCalled lets only the first one
		// that finds truck sand after its 4 second wait run the completion calls.
		StartCoroutine("chklevelComplete");
	}
	void checkEndArmInwards() {
		if(lastVal < currentVal) {
			isInverting = true;
		}
		else {
			isInverting = false;
		}
		lastVal = EndArm.transform.localEulerAngles.z;
	}
	void checkEndArmOutwards() {
		if(lastVal > currentVal) {
			isOutwards = true;
		}
		else
			isOutwards = false;
		lastVal = EndArm.transform.eulerAngles.z;
	}

	IEnumerator chklevelComplete() {

		yield return new WaitForSeconds(4.0f);
		if(SandnInTruck.activeSelf && !levelCompCalled ) {
			GameObject.Find("ParkingArea").GetComponent<ChkTruckParked>().UI.SetActive(true);

			GameObject.Find("ParkingArea").GetComponent<ChkTruckParked>().Joystick.SetActive(false);
			GameObject.Find("GameManager").GetComponent<GameManager>().CheckEnd();
			GameObject.Find("UIManager").GetComponent<UIManager>().DisableExcavatorBtns();
			GameObject.Find("excavatorControls").GetComponent<ExcavatorArms>().Btnidle();
			levelCompCalled = true;
			GameObject.Find("ParkingArea").GetComponent<ChkTruckParked>().canMoveCamera = false;
		}

	}

	void EnableParticleOnSand() {
		 GameObject.Find("Particle DustSS").GetComponent<ParticleSystem>().enableEmission = true; 
	}
	void EnableParticleOnTruck() {
		GameObject.Find("Particle DustT").GetComponent<ParticleSystem>().enableEmission = true; 
	}
}
