/*
 * Turns an excavator's body and three arm joints from button input. The button handlers only
 * change signed per-frame rotation rates, and Update applies those rates every frame. The long,
 * short and end arms are each held between a lower and an upper angle. Btnidle zeroes every rate
 * and pauses Update.
 */
using UnityEngine;

public class ExcavatorArms : MonoBehaviour {
	public GameObject ExcavatorBody;
	public GameObject LongArm;
	public GameObject ShortArm;
	public GameObject EndArm;
	private float lastVal;
	Vector3 valueLongArm;
	/// <summary>
	/// These are per-frame rotation rates in degrees, one per part. Each press changes a rate by
	/// one, so pressing the same button twice doubles that part's turning speed.
	/// </summary>
	float ValBody = 0;
	float ValLongArm = 0;
	float ValShortArm = 0;
	float ValEndArm = 0;
	/// <summary>
	/// While true, Update applies no rotation at all.
	/// </summary>
	bool isIdle = false;
	
	
	
	// Use this for initialization
	void Start () {
		valueLongArm = LongArm.transform.eulerAngles;
	}
	
	public void LeftBtnLeft()
	{
		isIdle = false;
		ValBody--;
	}
	
	public void LeftBtnRight()
	{
		isIdle = false;
		ValBody++;
	}
	
	public void LeftBtnUp()
	{
		isIdle = false;
		ValLongArm--;
	}
	
	public void LeftBtnDown()
	{
		isIdle = false;
		ValLongArm++;
	}
	
	/// <summary>
	/// Zeroes every rate and sets isIdle, so all motion stops until another button is pressed.
	/// </summary>
	public void Btnidle()
	{
		isIdle = true;
		ValBody = 0;
		ValLongArm = 0;
		ValShortArm = 0;
		ValEndArm = 0;
	}
	
	public void RightBtnLeft()
	{
		isIdle = false;
		ValEndArm--;
	}
	
	public void RightBtnRight()
	{
		isIdle = false;
		ValEndArm++;
	}
	
	public void RightBtnUp()
	{
		isIdle = false;
		ValShortArm++;
	}
	
	public void RightBtnDown()
	{
		isIdle = false;
		ValShortArm--;
	}
	
	void Update()
	{
		if(isIdle==false)
		{
			// Body yaw has no limit and is applied first, so it still turns in frames where a
			// later arm check returns early.
			ExcavatorBody.transform.eulerAngles = new Vector3(ExcavatorBody.transform.eulerAngles.x,
				                                                ExcavatorBody.transform.eulerAngles.y+ValBody,
				                                                ExcavatorBody.transform.eulerAngles.z);
			if(ValLongArm>0)
			{
				// A step is taken only while the angle is not past the bound. With a rate of 1
				// starting from 39.5, the long arm reaches 40.5 and then stops.
				if(LongArm.transform.eulerAngles.x > 40)
				{
					// Returning here ends the whole Update, so the short and end arms also stay
					// still this frame.
					return;
				}
				LongArm.transform.eulerAngles = new Vector3(LongArm.transform.eulerAngles.x+ValLongArm,
				                                            LongArm.transform.eulerAngles.y,
				                                            LongArm.transform.eulerAngles.z);
			}
			
			if(ValLongArm <0 )
			{
				if(LongArm.transform.eulerAngles.x < 10)
				{
					return;
				}
				LongArm.transform.eulerAngles = new Vector3(LongArm.transform.eulerAngles.x+ValLongArm,
				                                            LongArm.transform.eulerAngles.y,
				                                            LongArm.transform.eulerAngles.z);
			}
			
			// The short arm's z angle is held between 20 and 60, checked before each step in the
			// same way.
			if(ValShortArm < 0)
			{
				if(ShortArm.transform.eulerAngles.z < 20)
				{
					return;
				}
				ShortArm.transform.eulerAngles = new Vector3(ShortArm.transform.eulerAngles.x,
				                                            ShortArm.transform.eulerAngles.y,
				                                            ShortArm.transform.eulerAngles.z+ValShortArm);
			}
			
			
			if(ValShortArm > 0)
			{
				if(ShortArm.transform.eulerAngles.z > 60)
				{
					return;
				}
				ShortArm.transform.eulerAngles = new Vector3(ShortArm.transform.eulerAngles.x,
				                                            ShortArm.transform.eulerAngles.y,
				                                            ShortArm.transform.eulerAngles.z+ValShortArm);
			}
			
			// The end arm's z angle is held between 10 and 90. Being last, its returns cut off no
			// other movement.
			if(ValEndArm < 0)
			{
				if(EndArm.transform.eulerAngles.z < 10)
				{
					return;
				}
				EndArm.transform.eulerAngles = new Vector3(EndArm.transform.eulerAngles.x,
				                                            EndArm.transform.eulerAngles.y,
				                                            EndArm.transform.eulerAngles.z+ValEndArm);
			}
			
			
			if(ValEndArm > 0)
			{
				if(EndArm.transform.eulerAngles.z > 90)
				{
					return;
				}
				EndArm.transform.eulerAngles = new Vector3(EndArm.transform.eulerAngles.x,
				                                            EndArm.transform.eulerAngles.y,
				                                            EndArm.transform.eulerAngles.z+ValEndArm);
			}
		}
	}
}
