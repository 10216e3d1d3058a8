using UnityEngine;

public class MoveCharacter : MonoBehaviour 
{
    private bool shouldCharacterMove;
    /// <summary>
    /// Larger is slower: each frame closes deltaTime/speed of the remaining gap. For example, a 0.1
    /// s frame closes 1%.
    /// </summary>
    private float speed = 10.0f;

    /// <summary>
    /// The assigned object must be the parent of the character models. CharacterSelected is
    /// 1-based, so it must lie between 1 and the child count.
    /// </summary>
    void Awake()
    {
        // at the start of the scene we enable the character
        character = character.transform.GetChild(PlayerPrefs.GetInt("CharacterSelected") - 1).gameObject;
        character.SetActive(true);
        
        // the camera is assigned to the character as the target
        GameObject.Find("Main Camera").GetComponent<VehicleCamera>().target = character.transform;

        shouldCharacterMove = true;
    }

    // Use this for initialization
    void Start () 
    {
        // the control UI is disabled at the start of the level :)
        GameObject.Find("UIManager").GetComponent<UIManager>().DisableGamePlayUI();

        // the camera will be changed from character to bus after a delay
        Invoke("ChangeCameraToVehicle", 7.0f);
    }

    // this function will set the camera properly the character 
    // will not be visible anymore
    private void ChangeCameraToVehicle()
    {
        // the character will not move or be visible anymore
        shouldCharacterMove = false;
        // Clearing the flag above stops Update from touching the destroyed character on later
        // frames.
        Destroy(character);

        // the camera set to bus
        GameObject.Find("Main Camera").GetComponent<VehicleCamera>().target = GameObject.Find("Bus1").transform;

        // we start the gameplay so that the player can play
        GameObject.Find("UIManager").GetComponent<UIManager>().EnableGameplayUI();

        // now that the level is starting up, we should play the start music;
        PlayLevelStartSound();
    }

    private void PlayLevelStartSound()
    {
        // The start sound is optional; without that object nothing plays.
        if (GameObject.Find("LevelStartSound") != null)
        {
            GameObject.Find("LevelStartSound").GetComponent<AudioSource>().Play();
        }
    }

    // Update is called once per frame
    void Update () 
    {
        // if the character is supposed to move, he will move and will
        // always be looking towards the bus until the camera has changed
        if (shouldCharacterMove == true)
        {
            // the character looks towards bus
            character.transform.LookAt(GameObject.Find("Bus1").transform);

            // the character moves from its position to the bus position
            // to give the effect that the character is moving into the bus
            character.transform.position =
                Vector3.Lerp(character.transform.position, GameObject.Find("Bus1").transform.position, Time.deltaTime / speed);
        }
    }

    public GameObject character;
}
