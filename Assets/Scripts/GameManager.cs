/*
 * Runs one driving level. Awake reads the chosen level and car from PlayerPrefs and finds scene
 * objects by name. Three2OneStart shows a 3-2-1 countdown, and GameStart then starts both timers:
 * FixedUpdate writes an mm:ss lap clock and Update adds up elapsed hours for the average-speed
 * display. Public methods update ring, tunnel, lap and speed results. Success and failure each end
 * in a delayed popup that pauses the game by setting Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Holds the objects named "level 1" to "level 5", so level n is at index n-1.
	/// </summary>
	GameObject[] Levels;
	public int current_Level;
	public int CarNumber;
	[HideInInspector]
	public GameObject[] Cars;
	public float AverageSpeed=1;
	int currentNumberForAVGspeed=1;
	bool AVGSpeedPassed=true;
	GameObject Car;
	GameObject StartPosition;
	int RingCount=0;
	int TunnelCount=0;
	string min=string.Empty;
	string sec=string.Empty;
	bool LapTimePassed=true;
	bool ShouldGetAVG=false;
	float reqspeed;
	public bool LapTimeCheck=false;
	float reqMin;
	float reqSec;
	GameObject LevelPassPanel,LevelFailPanel;
	bool levelPass;
	public GameObject timer,averageSpeed,NOSButton,Three2OneText;
	public Texture[] _321Images;
	public GameObject AVGBar;
	public bool SandOnGroundDone=false;
	public bool AnimationPlayedTruck=false;
	/// <summary>
	/// Each Three2OneStart call shows this value and then lowers it by one.
	/// </summary>
	int _321Current=3;
	bool isLevelCompleted;
	Transform TruckLoaded;
	float timeInHours;
	float totalDistance;
	float leveltime=0f;
	float roundedTimer;
	float displaySeconds=0f;
	float displayMinutes=0f;
	string Current;
	public bool TimerStart=false;
	bool brakeOn=true;
	float levelTime;
	float current_time;
	bool levelCompCalled;
	public static int checkPointforSand=0;

	void Awake () {
		canShow=true;
		Cars=new GameObject[4];
		Levels=new GameObject[5];
		// Both keys default to 1 when nothing has been stored.
		current_Level=PlayerPrefs.GetInt("CurrentLevel",1);
		CarNumber=PlayerPrefs.GetInt("CurrentCar",1);
		for(int i=1;i<=5;i++)
			{ Levels[i-1]=GameObject.Find("level "+i);
					
			}
			StartPosition=GameObject.Find("START");
			Car=GameObject.Find("Bus1");
			
		if(GameObject.Find("BgSound")!=null)
		GameObject.Find("BgSound").GetComponent<AudioSource>().volume = 0.1f;
		LevelPassPanel=GameObject.Find("LevelPassPanel");
		LevelFailPanel=GameObject.Find("LevelFailPanel");
		NOSButton=GameObject.Find("NOS");
		 TimerStart=false;

		GssAdSdk.TenlogixAds.destroyBanners ();
	}
	void Start()
	{
		GssAdSdk.TenlogixAds.destroyBanners ();

	}
	public string gameState=string.Empty;
	/// <summary>
	/// Each pass takes about one second: the number grows for 0.5 s and shrinks for 0.5 s. For
	/// example, 3 is shown and the value drops to 2, so Change2 calls this again; after 1 is shown
	/// the value is 0, so GameStart runs.
	/// </summary>
	public void Three2OneStart()
	{
		Three2OneText.GetComponent<Text>().text=_321Current.ToString();
		Three2OneText.GetComponent<TweenScale>().PlayForward();
		_321Current--;
		StartCoroutine("Change321");
	}
	IEnumerator Change321()
	{
		yield return new WaitForSeconds(0.5f);
		Three2OneText.GetComponent<TweenScale>().PlayReverse();
		StartCoroutine("Change2");
	}
	IEnumerator Change2()
	{
		yield return new WaitForSeconds(0.5f);
		if(_321Current<1)
		{
			GameStart();
		}
		else
		{
			Three2OneStart();
		}
	}
	void GameStart()
	{
		LapTimeCheck=true;
			TimerStart=true;
		gameState="InGame";
		
	}
	/// <summary>
	/// Reads the level's rules from child names: "AVG:&lt;speed&gt;" sets the required average, and
	/// "Lap:&lt;min&gt;.&lt;sec&gt;" sets the required lap time, so "Lap:1.30" gives reqMin 1 and
	/// reqSec 30. A name without the colon or dot throws IndexOutOfRangeException, and a
	/// current_Level outside 1 to 5 does too.
	/// </summary>
	void LevelMaker()
	{
		foreach (Transform go in Levels[current_Level-1].transform)
		{ if(go.name=="road ring")
			{
				RingCount+=1;
				
			}
			if(go.name.Contains("AVG"))
			{
				ShouldGetAVG=true;
				AVGSpeedPassed=false;
				AVGBar.SetActive(true);
				string[] speed=go.name.Split(':');
				reqspeed=float.Parse(speed[1]);
				Car.GetComponent<VehicleControl>().speed=float.Parse(speed[1]);
				print("REQSPEED "+reqspeed);
			}
				if(go.name =="tunnel")
			{
				TunnelCount+=1;
			}
				if(go.name.Contains("Lap"))
			{
				
				LapTimePassed=false;
				string[] TimeSplit=go.name.Split(':');
				string[] Times=TimeSplit[1].Split('.');
				reqMin=float.Parse(Times[0]);
				reqSec=float.Parse(Times[1]);
				
			}
			if(go.name.Contains("Boost"))
			{
				NOSButton.SetActive(false);
			}
		}
		print("Ring Count"+RingCount);
		print("Tunnel Count "+TunnelCount);
		print("Required Time :"+reqMin+":"+reqSec);
	}

	/// <summary>
	/// Seconds are rounded to the nearest whole number, and a value that rounds to 60 is shown as
	/// "00". The min and sec strings are kept for CheckLapEnd.
	/// </summary>
	void FixedUpdate () {
			if(LapTimeCheck)
		{
			levelTime+=Time.deltaTime;
			float minutes=Mathf.Floor(levelTime/60);
			float seconds=Mathf.RoundToInt(levelTime%60);
			if(minutes<10)
			{
				min="0"+minutes.ToString();
			}
			else
			{
				min=minutes.ToString();
			}
			if(seconds<10)
			{
				sec="0"+Mathf.RoundToInt(seconds).ToString();
			}
			else
			{
				sec=seconds.ToString();
			}
			
			if(seconds==60)
			{
				sec="00";
			}
			timer.GetComponent<Text>().text=min+":"+sec;
				   
		}
	}
	void Update () {
		if(TimerStart)
		{
		// Elapsed time is kept in hours, so totalDistance/leveltime gives distance per hour.
		timeInHours =Time.smoothDeltaTime/60/60; 	//in seconds converting into hours
		leveltime+=timeInHours;						//adding delta time to total levelTime
		averageSpeed.GetComponent<Text>().text=Mathf.Round(totalDistance/leveltime).ToString();
		}
		if(levelCompCalled)
		{
			
			// Fills the Parking image from 0 to 1 over three seconds, then resets and hides it.
			if(current_time<=3)
			{
				current_time+=Time.deltaTime;
				GameObject.Find("Parking").GetComponent<Image>().fillAmount=current_time/3;
			}
			else
			{
				current_time=0f;
				levelCompCalled=false;
				GameObject.Find("Parking").SetActive(false);
			}
		}
		}
	
	
	/// <summary>
	/// Stops the average-speed clock and passes only when the average is at least the required
	/// speed.
	/// </summary>
	public void CheckAVGSpeed()
	{
		TimerStart=false;
		AverageSpeed=totalDistance/leveltime;
		print(reqspeed+" :::::: "+AverageSpeed);
		if(AverageSpeed>=reqspeed)
		{
			AVGSpeedPassed=true;
		}
	}
	
	public void CheckLapEnd()
	{
		LapTimeCheck=false;
		print ("SECONDS"+float.Parse(sec));
		// min and sec are the strings FixedUpdate last displayed; the seconds count only when the minutes are equal.
		if(float.Parse(min)<=reqMin)
		{
			// With a required time of 1:30, a shown time of 01:25 or 00:59 passes and 02:00 fails.
			if(float.Parse(min)<reqMin || float.Parse(sec)<=reqSec)
			{
				print ("CHECKINSIDE");
				LapTimePassed=true;
				
			}
			
		}
	}
	public void RingPassed()
	{
		RingCount-=1;
	}
	public void TunnelPassed()
	{
		TunnelCount-=1;
	}
	/// <summary>
	/// LevelSuccess is called whatever ring and tunnel counts remain.
	/// </summary>
	public void CheckEnd()
	{
		print ("Final Ring: "+RingCount+ "Final Tunnel :"+TunnelCount);
		LevelSuccess();
	}
	public void chkLevelComleteSand()
	{
		// Runs once at most one child is left in ParkingArea. The dump animation is played
		// backwards by setting speed -1 and starting at its last frame.
		if(GameObject.Find("ParkingArea").transform.childCount<=1)
		{
			StartCoroutine("EnableParking");
			GameObject.Find("Particle Dust").GetComponent<ParticleSystem>().enableEmission =false;
			GameObject.Find("WaterFall").GetComponent<ParticleEmitter>().emit =false;
			GameObject.Find("Dump").animation["Up"].speed = -1;
			GameObject.Find("Dump").animation["Up"].time = GameObject.Find("Dump").animation["Up"].length;
			GameObject.Find("Dump").animation.Play("Up");
			GameObject.Find("DumpTruckAnimation").GetComponent<EnableTruckAnimation>().TarParticle.SetActive(false);
			GameObject.Find("Sand").SetActive(false);
		}
	}
	/// <summary>
	/// After 3 s the parking fill starts in Update, the brake is applied, and CheckEnd follows 4 s
	/// later.
	/// </summary>
	IEnumerator EnableParking()
	{
		yield return new WaitForSeconds(3f);

		levelCompCalled = true;
		GameObject.Find("UIController").GetComponent<UIController>().isBrake(true);
		Invoke("CheckEnd",4f);
	}
	void LevelSuccess()
	{
		print ("Level Success");
		GameObject.Find("SuccessSound").GetComponent<AudioSource>().Play();
		// Stores the number of the next level as unlocked (level n is scene n+2), but only while the
		// stored value is 16 or less, and never lowers it.
		if(PlayerPrefs.GetInt("LevelsUnlocked",1)<=16 && PlayerPrefs.GetInt("LevelsUnlocked",1)<Application.loadedLevel-1)
		{
			PlayerPrefs.SetInt("LevelsUnlocked",Application.loadedLevel-1);
		}
		GameObject.Find("UIController").GetComponent<UIController>().isBrake(true);
		GameObject.Find("Main Camera").GetComponent<rotateAroundCamera>().enabled=true;
		
		GameObject.Find("UIManager").GetComponent<UIManager>().DisableGamePlayUI();
		// The completion sound plays only on the first success in this scene.
		if(! isLevelCompleted)
		{
			GameObject.Find("LevelComp").GetComponent<AudioSource>().Play();
		}
		isLevelCompleted=true;
		ShowAds ();
		StartCoroutine("ShowSuccessPop");
	}
	/// <summary>
	/// Set to true in Awake, so success and failure share a single ad request per scene load.
	/// </summary>
	bool canShow;
	void ShowAds()
	{
		if (canShow) {
			GameObject.Find ("UnityAds").SendMessage ("ShowUnityVideo", SendMessageOptions.DontRequireReceiver);
			canShow=false;
		}

	}
	public void LevelFailed()
	{
		print ("Level Failed");
		GameObject.Find("Main Camera").GetComponent<VehicleCamera>().enabled =false;
		StartCoroutine("ShowFailPopup");
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so the pause at timeScale 0 has to come after the wait.
	/// </summary>
	IEnumerator ShowSuccessPop()
	{
		 yield return new WaitForSeconds(7);
		LevelPassPanel.GetComponent<TweenScale>().PlayForward();
		LevelPassPanel.SetActive(true);
		GameObject.Find("UIManager").GetComponent<UIManager>().DisableGamePlayUI();
		Time.timeScale=0;
		levelPass=true;
	}
	/// <summary>
	/// ShowAds only sends a request if no ad has been requested yet.
	/// </summary>
	IEnumerator ShowFailPopup()
	{
		yield return new WaitForSeconds(2f);
		ShowAds ();
		LevelFailPanel.GetComponent<TweenScale>().PlayForward();
		GameObject.Find("UIManager").GetComponent<UIManager>().DisableGamePlayUI();
		Time.timeScale=0;
	}
}
