/*
 * Bobs the object between heights 3 and 7: a coroutine that restarts itself flips a flag every
 * second, and each frame eases toward the chosen height.
 */
using UnityEngine;
using System.Collections;

public class ArrowAnimationScript : MonoBehaviour {

	private Vector3 downPos;
	private Vector3 UpPos;
	private bool isDown=false;
	// Use this for initialization
	void Start () {
		 downPos = new Vector3 (transform.position.x, 3, transform.position.z);
		 UpPos = new Vector3 (transform.position.x, 7, transform.position.z);
		StartCoroutine ("AnimUp");

	}
	
	// Update is called once per frame
	void Update () {
		AnimDown ();
	}
	void AnimDown(){
		if (isDown == true) {
			// Each frame covers a deltaTime share of the remaining gap, so motion slows near the
			// target.
			transform.position =Vector3.Lerp (transform.position, downPos, Time.deltaTime);
		} 
		else{
			transform.position =Vector3.Lerp (transform.position, UpPos, Time.deltaTime);
		}
	}
	IEnumerator AnimUp(){
	
		yield return new WaitForSeconds (1);

		isDown=true;
		yield return new WaitForSeconds (1);
		isDown=false;
		// Starting a fresh copy keeps the cycle looping.
		StartCoroutine ("AnimUp");


	}
}
