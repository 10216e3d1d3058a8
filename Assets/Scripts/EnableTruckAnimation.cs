/*
 * When a collider enters this trigger, it applies the brake through UIController and, two seconds
 * later, plays the dump truck's Up animation. After three seconds it starts the WaterFall emitter,
 * and Update begins shrinking the truck's load and growing the ground pile back toward its stored
 * scale. Three more seconds later the emitter stops and GameManager.CheckEnd runs once.
 */
using UnityEngine;
using System.Collections;

public class EnableTruckAnimation : MonoBehaviour {
		
		public GameObject DumpTruck;
		public GameObject TarParticle;
		private GameObject sandInTruck;
		private float speed =1f;
		private bool isPlayed = false;
		private bool shouldScale=false;
		Vector3 finalAngle;
		Vector3 originalAngle;
		Vector3 initialScale;
		private bool groundSandScale=false;
		private bool isLevelComp = false;
		
		void Start () {
			// Dividing by 5 makes the Up clip play at a fifth of its current speed, so a speed of
			// 1 becomes 0.2.
			DumpTruck.animation["Up"].speed = DumpTruck.animation["Up"].speed/5;
			GameObject.Find("WaterFall").GetComponent<ParticleEmitter>().emit =false;
			sandInTruck =GameObject.Find("mudInTruck");
			initialScale = GameObject.Find("groundSandPosition").transform.GetChild(0).localScale;
			// The ground pile starts hidden at zero scale; initialScale keeps the size that Update
			// grows it back to.
			GameObject.Find("groundSandPosition").transform.GetChild(0).localScale = Vector3.zero;
		}
		
		void Update()
		{
			if(shouldScale == true)
			{
				// Lerp with deltaTime*speed closes a fraction of the remaining gap each frame, so
				// the scale nears zero without reaching it exactly. At 60 fps with speed 1, about
				// 1.7% of the gap closes per frame.
				sandInTruck.transform.localScale = Vector3.Lerp(sandInTruck.transform.localScale,Vector3.zero,Time.deltaTime*speed);
			}
			if(groundSandScale==true){
				GameObject.Find("groundSandPosition").transform.GetChild(0).localScale = Vector3.Lerp(GameObject.Find("groundSandPosition").transform.GetChild(0).localScale,initialScale,Time.deltaTime*speed);
			}	
		}
		
		void SetScale()
		{
			groundSandScale = true;
		}
		
		void OnTriggerEnter(Collider other) {
			GameObject.Find("UIController").GetComponent<UIController> ().isBrake (true);
				// Each trigger entry schedules both steps again. The GameManager flag stops the
				// animation from replaying, and isLevelComp limits CheckEnd to one call.
				Invoke("EnableTruckBackAnimation",2);
				StartCoroutine("EnableCarAgain");
	}
	
	void EnableTruckBackAnimation(){
		
		if(!GameObject.Find("GameManager").GetComponent<GameManager>().AnimationPlayedTruck)
		{
			DumpTruck.GetComponent<Animation>()["Up"].time = DumpTruck.GetComponent<Animation>()["Up"].time * 2  ;
			DumpTruck.animation.Play();
		}
		GameObject.Find("GameManager").GetComponent<GameManager>().AnimationPlayedTruck = true;
	}
	
	IEnumerator EnableCarAgain()
	{
		yield return new WaitForSeconds (3);
		GameObject.Find("WaterFall").GetComponent<ParticleEmitter>().emit = true;
		shouldScale = true;
		SetScale();
		Invoke("DisableParticle",3);
	}
	
	void DisableParticle(){
		GameObject.Find("WaterFall").GetComponent<ParticleEmitter>().emit = false;
		if(isLevelComp==true)
		{
			return;
		}
		GameObject.Find ("GameManager").GetComponent<GameManager> ().CheckEnd();
		isLevelComp=true;
	}
	
}
