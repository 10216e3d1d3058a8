/*
 * Drives the in-level HUD. It forwards control buttons to the VehicleControl on the object named
 * Bus1, pauses and resumes by setting Time.timeScale, and shows a rate prompt on one scene. It
 * leaves the level by storing a destination in GameConstants.sceneToLoad and loading scene 0 after
 * a short Invoke, and each exit resets both creatingPrefab counters.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIManager : MonoBehaviour {


	GameManager gm;

	GameObject Car;

	public GameObject rateDialogue;

	public  GameObject carrr;

	public GameObject gameplayUIPanel;

	public GameObject PauseUIPanel;
	
	 	public GameObject LevelFailPanel;
	
	 	public GameObject LevelPassPanel;
	
	bool isLoading;

	public GameObject excavatorBtns;
	
	Vector3 originalScale ;
	
	AudioSource btnTap;

	// Use this for initialization
	void Start () {

		gm = GameObject.Find ("GameManager").GetComponent<GameManager> ();
	
		Car = GameObject.Find ("Bus1");
		btnTap=GameObject.Find("BtnTapSound").GetComponent<AudioSource>();
		
		FeedBackDialogue ();
	}
	bool canAccel;
	// Update is called once per frame
	void Update () {
	
	// Acceleration is held, not one-shot: once Accelerate sets canAccel, MoveForward runs every
	// frame until Idle clears it.
	if(canAccel == true)
	{
		Car.GetComponent<VehicleControl>().MoveForward();
	}
	}
	
	public void Accelerate()
	{
		print("ACCELERATE");
		canAccel = true;
	}
	public void Idle()
	{
		canAccel = false;
		Car.GetComponent<VehicleControl> ().Idle ();
	}
	public void Brake()
	{
		Car.GetComponent<VehicleControl> ().Brake ();
	}
	public void HandBrake()
	{
		Car.GetComponent<VehicleControl> ();
	}
	public void NOS()
	{
		Car.GetComponent<VehicleControl> ().NOS ();
	}
	public void NOSOff()
	{
		Car.GetComponent<VehicleControl> ().NOSOff ();
	}
	
	
	public void PauseButtonPressed()
	{
		
		btnTap.Play();
		gameplayUIPanel.SetActive(false);
		
		PauseUIPanel.GetComponent<TweenScale>().PlayForward();
		Car.GetComponent<AudioSource>().Stop();
		
		// A zero timeScale halts time-scaled motion and scaled Invoke delays; every route out of
		// the pause menu sets it back to 1.
		Time.timeScale=0;
		
		AlternateAdCall.CallInterstitialAd("Pause");
	}
	
	public void ResumeButtonPressed()
	{
		btnTap.Play();
		
		gameplayUIPanel.SetActive(true);
		PauseUIPanel.GetComponent<TweenScale>().PlayReverse();
		
		// Sound defaults to 1, as MainMenu reads it, so engine audio resumes unless it is stored as 0.
		if(PlayerPrefs.GetInt("Sound",1)==1)
		{
			Car.GetComponent<AudioSource>().Play();
		}
		
		Time.timeScale=1;
		
	}
	
	public void HomeButtonPressed()
	{
		btnTap.Play();
		
		// Set back to 1 before the Invoke, since a scaled 0.3 s delay would never elapse while
		// timeScale is still 0.
		Time.timeScale=1;
		print("Home Button ");
		creatingPrefab.localSpriteCount = 0;
		creatingPrefab.Prefabcount = 0;
		GameConstants.sceneToLoad=1;
		
		Invoke("ChangeScene",0.3f);
	}
	
	public void RestartButtonPressed()
	{
		btnTap.Play();
		
		Time.timeScale=1;
		creatingPrefab.localSpriteCount = 0;
		creatingPrefab.Prefabcount = 0;
		GameConstants.sceneToLoad=Application.loadedLevel;
		
		Invoke("ChangeScene",0.3f);
	}
	
	public void NextLevel()
	{
		AlternateAdCall.CallInterstitialAd("LevelSelection");
		Time.timeScale=1;
		
		btnTap.Play();
		
		print ("level ?? "+(PlayerPrefs.GetInt("CurrentLevel")+1));
		
		// CurrentLevel advances up to 6; past that, CurrentScene advances while it stays below 6.
		// With CurrentLevel at 6 the first test fails (7 > 6), and CurrentScene moves, for example
		// from 2 to 3.
		if(PlayerPrefs.GetInt("CurrentLevel")+1<=6)
		{
			PlayerPrefs.SetInt("CurrentLevel",PlayerPrefs.GetInt("CurrentLevel")+1);
		}else if(PlayerPrefs.GetInt("CurrentScene")+1<6)
		{
			PlayerPrefs.SetInt("CurrentScene",PlayerPrefs.GetInt("CurrentScene")+1);
		}
		
		// A scene index of 16 or higher sends the player to scene 1; otherwise the next index
		// follows, so scene 5 leads to 6.
		if(Application.loadedLevel>=16)
		{
			GameConstants.sceneToLoad=1;
			Invoke("ChangeScene",0.3f);
		}
		else
		{
			GameConstants.sceneToLoad=Application.loadedLevel+1;
			Invoke("ChangeScene",0.1f);
		}
		
		creatingPrefab.localSpriteCount = 0;
		creatingPrefab.Prefabcount = 0;
	}
	
	void FeedBackDialogue()
	{
		// The rate prompt appears only in scene 10, and only once CurrentLevel is at least 3.
		if(Application.loadedLevel == 10)
		{
			if(PlayerPrefs.GetInt("CurrentLevel") >= 3)
			{
				rateDialogue.SetActive(true);
			}
		}
	}
	
	public void BtnNotnowClicked()
	{
		btnTap.Play();
		
		rateDialogue.SetActive(false);
	}
	
	public void BtnFeedBackClicked()
	{
		btnTap.Play();
		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.snowplowgame");
	}
	
	public void DisableGamePlayUI()
	{
		gameplayUIPanel.SetActive(false);
	}
	public void DisableExcavatorBtns()
	{
		excavatorBtns.SetActive(false);
	}
	public void EnableGameplayUI()
	{
		gameplayUIPanel.SetActive(true);
		// The panel is activated first so that Find can see PauseBtn. Its scale becomes the one
		// PointerUp restores, and until this runs that value is a zero vector.
		originalScale = GameObject.Find("PauseBtn").transform.localScale;
		GameObject.Find("UIController").GetComponent<UIController>().GetBtnScale();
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
	void ChangeScene()
	{
		Application.LoadLevel(0);
	}
}
