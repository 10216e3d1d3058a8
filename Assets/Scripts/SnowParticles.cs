/*
 * Switches two particle emitters in response to an object named sampleCollider inside this
 * trigger. While that object stays, both emit unless the createGroundImages object reports the
 * level completed, in which case both stop. Leaving the trigger always stops them.
 */
using UnityEngine;
 
public class SnowParticles : MonoBehaviour {
 
      public GameObject snowParticle;
 
      // Use this for initialization
      void Start () {
 
      }
 
      // Update is called once per frame
      void Update () {
 
      }
 
      void OnTriggerStay(Collider collider){
            if (collider.name == "sampleCollider")
            {
                // The flag is looked up by name on every physics step the collider stays, so the
                // emitters stop as soon as completion is set, even without an exit.
                if (! GameObject.Find("createGroundImages").GetComponent<creatingPrefab>().isLevelCompleted)
                {
                  snowParticle.GetComponent<ParticleEmitter>().emit = true;
                  GameObject.Find("WaterFallSnow").GetComponent<ParticleEmitter>().emit = true;
                }
                else
                {
                  snowParticle.GetComponent<ParticleEmitter>().emit = false;
                  GameObject.Find("WaterFallSnow").GetComponent<ParticleEmitter>().emit = false;
                }
            }
      }
 
      /// <summary>
      /// Stops both emitters regardless of completion, so emission never outlasts the collider's
      /// stay.
      /// </summary>
      void OnTriggerExit(Collider collider){
            if (collider.name == "sampleCollider")
            {
                  snowParticle.GetComponent<ParticleEmitter>().emit = false;
                  GameObject.Find("WaterFallSnow").GetComponent<ParticleEmitter>().emit = false;
            }
      }
}
