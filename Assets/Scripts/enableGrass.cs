/*
 * Shows a hidden child sprite when the "sampleCollider" object enters this trigger and counts each
 * tile in a static counter on creatingPrefab. When that count passes a threshold and the level is
 * not yet marked complete, it stops two particle emitters and calls GameManager.CheckEnd. It then
 * resets both counters and sets isLevelCompleted.
 */
using UnityEngine;

public class enableGrass : MonoBehaviour {


    Transform vehicle;
    bool isEnter;
    void Start()
    {
        transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        vehicle = GameObject.Find("Bus1").transform;
    }

    void Update()
    {
       
    }

   
    void OnTriggerEnter(Collider collider)
    {
        vehicle = GameObject.Find("Bus1").transform;
        print("asd" + collider.name);
        if (collider.name == "sampleCollider")
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
            // isEnter makes each tile add to the counter only on its first entry.
            if(!isEnter)
            {
            creatingPrefab.localSpriteCount++;
			print("local count"+creatingPrefab.localSpriteCount);
            }
            isEnter = true;
            // The end fires once the count exceeds Prefabcount minus 300; with Prefabcount 1000,
            // the 701st counted tile triggers it. The isLevelCompleted check and the counter reset
            // keep it from firing twice.
            if (creatingPrefab.localSpriteCount > creatingPrefab.Prefabcount-300 && !GameObject.Find("createGroundImages").GetComponent<creatingPrefab>().isLevelCompleted)
            {
                GameObject.Find("WaterFall").GetComponent<ParticleEmitter>().emit = false;
                GameObject.Find("WaterFallSnow").GetComponent<ParticleEmitter>().emit = false;
                GameObject.Find("GameManager").GetComponent<GameManager>().CheckEnd();
                creatingPrefab.localSpriteCount = 0;
                creatingPrefab.Prefabcount = 0;
                GameObject.Find("createGroundImages").GetComponent<creatingPrefab>().isLevelCompleted = true;
            }
       
        }
    }

}
