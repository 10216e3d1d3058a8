using UnityEngine;

/// <summary>
/// Drives Bus1 through its Rigidbody. The accelerate button (UIManager, MoveForward until Idle),
/// the gas pedal (gearNo) and the gear lever (isAccelerate) drive it towards speed in their
/// direction, twice that while NOS is on; undriven it rolls to a stop, and the brake flag holds it.
/// </summary>
public class VehicleControl : MonoBehaviour {

	// top speed, in units per second
	public float speed = 10;
	public float acceleration = 5;
	// degrees per second at full steer
	public float steerSpeed = 90;

	float currentSpeed;
	bool isNOS;
	bool isHeld;
	UIController controls;

	// Use this for initialization
	void Start () {
		controls = GameObject.Find("UIController").GetComponent<UIController>();
	}

	public void MoveForward()
	{
		isHeld = true;
		Drive(1);
	}

	public void Idle()
	{
		isHeld = false;
	}

	public void Brake()
	{
		currentSpeed = 0;
	}

	public void NOS()
	{
		isNOS = true;
	}

	public void NOSOff()
	{
		isNOS = false;
	}

	void Drive(float direction)
	{
		currentSpeed = Mathf.MoveTowards(currentSpeed, direction*speed*(isNOS ? 2 : 1), acceleration*Time.deltaTime);
	}

	// Update is called once per frame
	void Update () {
		if(controls.isBraking)
		{
			currentSpeed = 0;
		}
		else
		{
			if(controls.gearNo != 0)
			{
				Drive(controls.gearNo);
			}
			if(controls.isAccelerate != 0)
			{
				Drive(controls.isAccelerate);
			}
			if(!isHeld && controls.gearNo == 0 && controls.isAccelerate == 0)
			{
				currentSpeed = Mathf.MoveTowards(currentSpeed, 0, acceleration*Time.deltaTime);
			}
			// the steering only turns the bus while it moves
			if(Mathf.Abs(currentSpeed) > 0.1f)
			{
				transform.localEulerAngles += new Vector3(0, controls.SteerValue*steerSpeed*Time.deltaTime, 0);
			}
		}
		GetComponent<Rigidbody>().velocity = transform.forward*currentSpeed;
	}
}
