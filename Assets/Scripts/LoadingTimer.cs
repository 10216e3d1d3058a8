using UnityEngine;

/// <summary>
/// The script of scene 0, the loading scene: every other scene loads through it after setting
/// GameConstants.sceneToLoad.
/// </summary>
public class LoadingTimer : MonoBehaviour {

	/// <summary>
	/// How many times the loading scene has handed on in this run (MainMenu reads it).
	/// </summary>
	public static int iterator = 0;

	// Use this for initialization
	void Start () {
		iterator++;
		Application.LoadLevel(GameConstants.sceneToLoad);
	}
}
