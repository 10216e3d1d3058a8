/*
 * Builds the level-select screen from the first 14 children of LevelBtnParent. Buttons up to the
 * stored LevelsUnlocked count are enabled, and each locked button instead shows its first child.
 * Picking a level or going back stores the destination in GameConstants.sceneToLoad and loads
 * scene 0 after a short delay. PointerDown and PointerUp shrink a pressed button and then reset
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using GssAdSdk;
public class LevelSelection : MonoBehaviour {
	
	public GameObject LevelBtnParent;
	GameObject[] LevelButtons;
	
	
	int UnlockedLevel;
	
	AudioSource btnTap;
	
	Vector3 originalScale ;
	// Use this for initialization
	void Start () {
		originalScale = GameObject.Find("BackToMM").transform.localScale;

		btnTap=GameObject.Find("BtnTapSound").GetComponent<AudioSource>();
		
		
		UnlockedLevel=PlayerPrefs.GetInt("LevelsUnlocked",1);
		
		print ("Levels :"+UnlockedLevel);
		
		LevelButtons=new GameObject[14];
		
		for(int i=0;i<14;i++)
		{
			LevelButtons[i]=LevelBtnParent.transform.GetChild(i).gameObject;
			
			// With LevelsUnlocked at 3, buttons 0 to 2 pass and the rest are locked; the default
			// of 1 leaves only the first button open.
			if(i+1<=UnlockedLevel)
			{
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable=true;
				LevelBtnParent.transform.GetChild(i).GetChild(0).gameObject.SetActive(false);
			}
			else
			{
				LevelBtnParent.transform.GetChild(i).gameObject.GetComponent<Button>().interactable=false;
				LevelBtnParent.transform.GetChild(i).GetChild(0).gameObject.SetActive(true);
			}
			
		}

		TenlogixAds.getBanner("LevelSelection", TenlogixAds.BannerTopLeftPosition,true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void LevelSelectBtnPressed(int levelno)
	{
		btnTap.Play();
		TenlogixAds.destroyBanners();
		PlayerPrefs.SetInt("CurrentLevel",levelno);
		TenlogixAds.getInterestitial("Loading");

		
		print("lll NO:"+levelno);
		// Level 1 gives scene index 3, level 14 gives 16.
		GameConstants.sceneToLoad=levelno+2;
		
		Invoke("ChangeScene",0.3f);
		
		
	}
	
	
	void ChangeScene()
	{
		Application.LoadLevel(0);
	}
	
	
	public void BackBtnPressed()
	{
		btnTap.Play();
		
		GameConstants.sceneToLoad=1;
		
		Invoke("ChangeScene",0.3f);

		
	}
	
	
	public void PointerDown (Object sender)
	{   

		print (sender.name);
		// The shrink divides the current scale, so a scale of 1 becomes about 0.909.
		GameObject.Find (sender.name).transform.localScale = GameObject.Find (sender.name).transform.localScale / 1.1f;
	}
	public void PointerUp (Object sender)
	{
		// Restores the scale read from BackToMM in Start, so every button returns to that one size
		// rather than to its own.
		GameObject.Find (sender.name).transform.localScale = originalScale;
	}
}
