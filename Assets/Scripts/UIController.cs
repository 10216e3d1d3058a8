/*
 * Holds driving input set by UI button callbacks (steering, gear, gas, brake and camera) in public
 * fields for other scripts to read. In three loaded levels it also scrolls texture offsets on two
 * named meshes while Bus1 moves forward or backward. Steering buttons shrink when pressed and are
 * restored on idle to a scale captured by GetBtnScale.
 */
using UnityEngine;

public class UIController : MonoBehaviour {
	/// <summary>
	/// Drive sets 1, neutral 0, reverse -1.
	/// </summary>
	public float isAccelerate;
	public bool isBraking;
	public int CamPos;
	
	public GameObject UI_LevelObjective;
	public GameObject UI_MilkSlider;
	public GameObject UI_GearHandle;
	
	public float SteerValue;
	
	public GameObject HUDImage;
	
	public float gearNo;
	//open door
	
		public float offsetx;
		public Material material;

	/// <summary>
	/// Until GetBtnScale runs this is Vector3.zero, which SteerIdle would apply to the button.
	/// </summary>
	private Vector3 originalScale;

	// Use this for initialization
	void Start () {
		isAccelerate = 0;
		isBraking = false;
	}
	
	public void GetBtnScale()
	{
		originalScale = GameObject.Find("BtnRight").transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		
//open door
		if (Application.loadedLevel == 3 || Application.loadedLevel == 8 || Application.loadedLevel == 13 )
		{
			// Converts Bus1's world velocity into its local space, so z is speed along its own
			// forward axis; above 0.2 the offset drops 0.01 per frame, e.g. ten frames gives -0.1.
			if (GameObject.Find("Bus1").GetComponent<Rigidbody>().transform.InverseTransformDirection(GameObject.Find("Bus1").GetComponent<Rigidbody>().velocity).z > 0.2)
		 	{
				offsetx -= 0.01f;
				// MeshPart0 scrolls on both axes, MeshPart1 only on y.
				foreach (Material mat in GameObject.Find("FH20arm2_MeshPart0").GetComponent<MeshRenderer> ().materials)
				{
					mat.mainTextureOffset = new Vector2 (offsetx, offsetx);
				}
				foreach (Material mat in GameObject.Find("FH20arm2_MeshPart1").GetComponent<MeshRenderer> ().materials)
				{
					mat.mainTextureOffset = new Vector2 (0, offsetx);
				}
			}
			
		
			// Speeds between -0.2 and 0.2 leave the offset unchanged.
			if (GameObject.Find("Bus1").GetComponent<Rigidbody>().transform.InverseTransformDirection(GameObject.Find("Bus1").GetComponent<Rigidbody>().velocity).z < -0.2)
			{
				offsetx += 0.01f;
				foreach (Material mat in GameObject.Find("FH20arm2_MeshPart0").GetComponent<MeshRenderer> ().materials)
				{
					mat.mainTextureOffset = new Vector2 (offsetx, offsetx);
				}
				foreach (Material mat in GameObject.Find("FH20arm2_MeshPart1").GetComponent<MeshRenderer> ().materials)
				{
					mat.mainTextureOffset = new Vector2 (0, offsetx);
				}
			}
		}
	}
	
	//Steering button----------------------------------------
	public void SteerRight(Object sender)
	{
		SteerValue = 0.5f;
		// Divides the current scale, so a scale of 1 becomes about 0.909, and repeated presses
		// before SteerIdle keep shrinking it.
		GameObject.Find(sender.name).transform.localScale = GameObject.Find(sender.name).transform.localScale / 1.1f;
	}	
	public void SteerLeft(Object sender)
	{
		SteerValue = -0.5f;
		GameObject.Find(sender.name).transform.localScale = GameObject.Find(sender.name).transform.localScale / 1.1f;
	}
	public void SteerIdle(Object sender)
	{
		SteerValue = 0;
		GameObject.Find(sender.name).transform.localScale = originalScale;
	}	
	
	//Gear---------------------------------------------

	public void HitGasDown()
	{
		// gearNo is 1 while gas is held, 0 when released, and -1 after ReverseButton.
		gearNo = 1;
	}
	public void HitGasUp()
	{
		gearNo = 0;
	}
	public void Gear_Drive (){
		isAccelerate = 1;
		// Handle y positions are 48.7 for drive, -7.5 for neutral and -64.3 for reverse.
		UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(24.8f,48.7f,0);
	}
	public void Gear_N(){
		isAccelerate = 0;
		UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(24.8f,-7.5f,0);
	}
	public void Gear_Reverse(){
		isAccelerate = -1;
		UI_GearHandle.GetComponent<RectTransform>().localPosition = new Vector3(24.8f,-64.3f,0);
	}
	
	//Break--------------------------------------------
	public void isBrake(bool brake){
		isBraking = brake;
	}
	
	//Reverse!!!!!!
	public void ReverseButton()
	{
		gearNo = -1;
	}
	
////change cam//////////////////////////////////////////////////////////////////
public void ChangeCamera()
	{
		// Any value other than 0 becomes 0. The HUD flips independently, so the two stay paired
		// only if they start matched.
		CamPos = ((CamPos == 0)? 1 : 0);
		HUDImage.SetActive(!HUDImage.activeSelf);
	}
	
}
