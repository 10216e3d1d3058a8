using UnityEngine;

public class GameConstants : MonoBehaviour {

	/// <summary>
	/// Static fields keep their values across scene loads within one run.
	/// </summary>
	public static bool wasInGamePlay;
	public static int AdShowTime;
	public static int isGameOver = 0;

	/// <summary>
	/// Id of scene to be loaded by Loading Scene 
	/// </summary>
	public static int sceneToLoad=1;



}
