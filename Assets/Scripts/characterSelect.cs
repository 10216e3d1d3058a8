/*
 * Lets the player pick between two characters by moving a camera toward one of two scene objects
 * and then confirming the pick. The left and right handlers flip two flags that Update reads each
 * frame to steer and aim the camera, and they swap which arrow button is visible. The select
 * handler stores the choice in PlayerPrefs and plays the chosen character's animation. A coroutine
 * then waits out two clips and loads scene 0. The pointer handlers shrink a pressed button and
 * restore it on release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class characterSelect : MonoBehaviour {
    public Camera localCamera;
    public GameObject Man;
    public GameObject Woman;
    /// <summary>
    /// The click handlers keep isRight and isLeft opposite, so Update moves the camera toward only
    /// one target at a time.
    /// </summary>
    bool isRight;
    bool isLeft;
    public GameObject btnLeft;
    public GameObject BtnRight;

    /// <summary>
    /// Taken from the "Select" object, so PointerUp resets every released button to this scale
    /// rather than to that button's own earlier scale.
    /// </summary>
    Vector3 originalScale;
    AudioSource btnTap;
    bool isPlayed;
	// Use this for initialization
	void Start ()
    {
        originalScale = GameObject.Find("Select").transform.localScale;
        // Starting on the right side means the right arrow is hidden and only the left arrow can
        // be pressed at first.
        isRight = true;
        BtnRight.SetActive(false);
        btnTap = GameObject.Find("BtnTapSound").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (isLeft)
        {
            // Lerp by Time.deltaTime closes that fraction of the remaining gap each frame, so the
            // camera eases in and slows near the target; at 60 fps it closes about 1/60 of the gap
            // per frame.
            localCamera.transform.position = Vector3.Lerp(localCamera.transform.position, Man.transform.position, Time.deltaTime);
            localCamera.transform.LookAt(GameObject.Find("MAnPOS").transform);
          
            
        }
        if (isRight)
        {
            localCamera.transform.position = Vector3.Lerp(localCamera.transform.position, Woman.transform.position, Time.deltaTime);
            localCamera.transform.LookAt(GameObject.Find("WoMANPOS").transform);
           
        }
    }

    public void LeftClicked()
    {
        btnTap.Play();
        // Repeated taps on the side already chosen change nothing, though the tap sound still
        // plays.
        if (!isLeft)
        {
            isLeft = true;
            isRight = false;
            btnLeft.SetActive(false);
            BtnRight.SetActive(true);
        }
    }

    public void RightClicked()
    {
        btnTap.Play();
        if (!isRight)
        {
            isRight = true;
            isLeft = false;
            btnLeft.SetActive(true);
            BtnRight.SetActive(false);
        }
    }

    public void BtnSelect()
    {
        btnTap.Play();
        if (isLeft)
        {
            GameObject.Find("man").GetComponent<Animation>().Play("victoryMan");
            StartCoroutine("PlayAnimation", "man");
            // The stored value is 1 for the left character and 2 for the right one.
            PlayerPrefs.SetInt("CharacterSelected", 1);
            
            // Nothing here clears isPlayed, so the character sound plays only on the first
            // confirm; later confirms still restart the animation and start another coroutine.
            if (!isPlayed)
            {
               
                GameObject.Find("CharacterSoundman").GetComponent<AudioSource>().Play();
            }
            isPlayed = true;
           
        }
        if (isRight)
        {
            GameObject.Find("woman").GetComponent<Animation>().Play("victoryMan");
            StartCoroutine("PlayAnimation", "woman");
            PlayerPrefs.SetInt("CharacterSelected", 2);
            if (!isPlayed)
            {
                GameObject.Find("CharacterSoundman").GetComponent<AudioSource>().Play();
            }
            isPlayed = true;
        }
    }

    IEnumerator PlayAnimation(string Gender)
    {
        // Each wait lasts exactly the length of the named clip, so the scene change comes after
        // the victory clip and then the idle clip finish.
        yield return new WaitForSeconds(GameObject.Find(Gender).GetComponent<Animation>().animation["victoryMan"].length);
        GameObject.Find(Gender).GetComponent<Animation>().Play("victoryIdle");
        yield return new WaitForSeconds(GameObject.Find(Gender).GetComponent<Animation>().animation["victoryIdle"].length);

        // GameConstants.sceneToLoad is set to 2 before the scene at build index 0 is loaded.
        GameConstants.sceneToLoad = 2;
        Application.LoadLevel(0);


    }

    public void PointerDown(Object sender)
	{
        print(sender.name);
        // Dividing by 1.1 turns a scale of 1 into about 0.909, and the object is found by the
        // sender's name.
        GameObject.Find(sender.name).transform.localScale = GameObject.Find(sender.name).transform.localScale/1.1f;

    }

    public void PointerUp(Object sender)
    {
        GameObject.Find(sender.name).transform.localScale = originalScale;
    }

}
