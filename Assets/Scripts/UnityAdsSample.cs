/*
 * Initializes Unity Ads on start and keeps its object across scene loads. On ShowUnityVideo it
 * checks once per frame until an ad is ready, then shows it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System.Collections;

public class UnityAdsSample : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        DontDestroyOnLoad(this.gameObject);
        Advertisement.Initialize("YOUR_GAME_ID", false);
	}

    // Update is called once per frame
    void Update()
    {
    }

    public void ShowUnityVideo()
    {
        StartCoroutine(ShowAdWhenReady());
    }

    IEnumerator ShowAdWhenReady()
    {
        while (!Advertisement.isReady())
        {
            yield return null;
        }

        Advertisement.Show();
    }
}
