/*
 * Runs the animated main menu and its ad calls. Start keeps the BgSound music looping across scene
 * loads and polls Chartboost each second until an interstitial can be shown. After StartScene
 * plays the logo tweens, MoveEnd opens a tap window. Its isPlayingStart flag gates both the Update
 * tap check and the FadeOutText/FadeInText blinking loop, and a tap clears it, ending the loop and
 * sliding in the buttons. The Play button waits, then stores scene 17 as the destination and loads
 * scene 0, and the network callbacks pass their result to the ad helper's init.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SWS;

using GssAdSdk;
using ChartboostSDK;
public class MainMenu : GSSNetworkHandlerDelegate
{
	
	public GameObject blackImage;
	public GameObject Logo;
	public GameObject PlayBtn;
	public GameObject RateBtn;
	public GameObject MoreBtn;
	public GameObject tapText;
	GameObject Car;
	
	
	GameObject CameraMain;
	
	public GameObject MoveOBJ;
	public GameObject LoadingImg;
	bool isPlayingStart = false;
	
	public AudioSource btnTap;
	
	
	Vector3 originalScale ;
	
	// Use this for initialization
	void Start()
	{
		TenlogixAds.logScreen("MainMenu");
		if(LoadingTimer.iterator!=0)
		{
			BGSound.SetActive(true);
		}
		// BgSound must be active by now, because GameObject.Find only returns active objects.
		if(GameObject.Find ("BgSound").GetComponent <AudioSource>().isPlaying == false)
		{
			GameObject.Find ("BgSound").GetComponent <AudioSource>().Play();
		}
		
		GameObject.Find ("BgSound").GetComponent <AudioSource>().loop = true;
		
		GameObject.Find ("BgSound").GetComponent <AudioSource>().volume = 1;
		// Marking the music object persistent keeps it, and its playback, alive when ChangeScene
		// loads another scene.
		DontDestroyOnLoad (GameObject.Find ("BgSound"));
		
		originalScale = GameObject.Find ("Play").transform.localScale;
		
		
		AlternateAdCall.CallInterstitialAd("MainMenu");
		
		// Polls first after 0.1 s, then every second. Each miss asks the SDK to cache an ad, and
		// the first hit shows it and cancels the polling, so this loop shows at most one
		// interstitial.
		InvokeRepeating("callChartAds", 0.1f, 1f);
	}
	public GameObject BGSound;
	
	void callChartAds()
	{
		if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
			CancelInvoke("callChartAds");
		}
		else
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// Ignored until MoveEnd sets isPlayingStart; clearing the flag at once means a tap starts
		// the button tweens only one time.
		if (Input.GetKeyDown (KeyCode.Mouse0) && isPlayingStart == true)
		{
			
			if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
				btnTap.Play ();
			}
			isPlayingStart = false;
			StartCameraMove ();
		}
		
	}
	public void StartCameraMove()
	{
		tapText.SetActive (false);
		PlayBtn.GetComponent<TweenPosition> ().PlayForward ();
		MoreBtn.GetComponent<TweenPosition> ().PlayForward ();
		RateBtn.GetComponent<TweenPosition> ().PlayForward ();
	}
	
	public void PlayBtnPressed()
	{
		btnTap.Play();
		LoadingImg.SetActive(true);
		AlternateAdCall.CallInterstitialAd("LevelSelection");
		// The delay before the scene load is the 2 s wait plus the 0.3 s Invoke, about 2.3 s, and
		// LoadingImg stays visible for all of it.
		StartCoroutine(wait());
	}
	
	IEnumerator wait()
	{
		yield return new WaitForSeconds(2f);
		GameConstants.sceneToLoad=17;
		Invoke("ChangeScene",0.3f);
	}
	void ChangeScene()
	{
		Application.LoadLevel(0);
	}
	
	public void PointerDown (Object sender)
	{   
		
		print (sender.name);
		GameObject.Find (sender.name).transform.localScale = GameObject.Find (sender.name).transform.localScale / 1.1f;
	}
	public void PointerUp (Object sender)
	{
		GameObject.Find (sender.name).transform.localScale = originalScale;
	}
	
	public void RateBtnPressed()
	{
		btnTap.Play();
		
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.snowplowgame");
	}
	
	public void MoreGamesBtnPressed()
	{
		
		btnTap.Play();
		
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		
	}
	
	
	
	
	public void StartScene()
	{
		Logo.GetComponents <TweenPosition >()[0].PlayForward ();
		Logo.GetComponents <TweenPosition >()[1].PlayForward ();
	}
	
	public void MoveEnd()
	{
		isPlayingStart = true;
		// The text fades in now. One second later FadeOutText fades it out, a second after that
		// FadeInText fades it back in, and so on. Each step first checks isPlayingStart, so a tap
		// ends the cycle.
		tapText.GetComponent<Text> ().CrossFadeAlpha (1f, 1f, true);
		StartCoroutine ("CarMoveComplete");
		StartCoroutine ("FadeOutText");
	}
	IEnumerator CarMoveComplete()
	{
		yield return new WaitForSeconds(1);
		// The black overlay fades out and the spline movement starts one second after MoveEnd.
		blackImage.GetComponent<RawImage>().CrossFadeAlpha(0f, 0.5f, true);
		MoveOBJ.GetComponent<splineMove> ().enabled = true;
	}
	IEnumerator FadeOutText()
	{
		yield return new WaitForSeconds(1);
		if (isPlayingStart == true)
		{
			tapText.GetComponent<Text> ().CrossFadeAlpha (0f, 1f, true);
			StartCoroutine ("FadeInText");
		}
	}
	IEnumerator FadeInText()
	{
		yield return new WaitForSeconds(1);
		if (isPlayingStart == true)
		{
			tapText.GetComponent<Text> ().CrossFadeAlpha (1f, 1f, true);
			StartCoroutine ("FadeOutText");
		}
	}
	
	public override void NetworkCallFailure(string errorMsg){
		TenlogixAds.init(null);
	}
	
	public override void NetworkCallSuccess(string data){
		TenlogixAds.init(data);
	}
	
	void OnApplicationQuit(){
		TenlogixAds.onApplicationQuit ();
	}
	
	
	void onApplicationPause(bool isPaused){
	}
	void onApplicationResume(bool isPaused){
	}
	
	
	void initializeSDK(){
	}
	
	void callAds(){
		AlternateAdCall.CallInterstitialAd ("MainMenu");
	}
}
