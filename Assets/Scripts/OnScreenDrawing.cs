/*
 * Traces the vehicle's x and y position into a list of Line objects and draws them all in
 * OnPostRender through immediate-mode GL with a pixel matrix. Update starts a new Line at the last
 * recorded position every frame and adds the current position when the vehicle has moved. Keyboard
 * input for clearing, size and colour is read only in frames where the vehicle has not moved.
 */
using UnityEngine;
using System.Collections.Generic;
using ContinuousLine;

public class OnScreenDrawing : MonoBehaviour 
{
	public GameObject vehcle;
	public Color lineColor = Color.black;
	[Range(-1,20)]
	public int lineSize = 5;
	
	private Material lineMaterial;
	
	private Vector2 prevPos = Vector2.zero;
	private Vector2 currPos = Vector2.zero;
	
	private List<Line> lines; 	
	private Line currLine;	

	void Start () 
	{
		lines = new List<Line>();
		// Start must run before Update, which reads prevPos and appends to lines.
		prevPos = new Vector2(vehcle.transform.position.x, vehcle.transform.position.y);
	}

	void Update () 
	{

        currLine = new Line(lineColor, lineSize, prevPos);
        lines.Add(currLine);

		
		currPos = new Vector2(vehcle.transform.position.x, vehcle.transform.position.y); 

		// The key checks below are part of one else-if chain, so they run only when the position
		// is unchanged this frame.
		if (currPos != prevPos) 
		{
			currLine.AddPoint(currPos);			
			prevPos = currPos;
		}
		else if (Input.GetButtonUp("Fire1"))
		{
		}
		else if (Input.GetKeyDown(KeyCode.Space))
		{
			for (int i = 0; i < lines.Count; i++) 
			{
				lines[i].ClearPoints();	
			}
			
			lines.Clear();
		}
		else if (Input.GetKeyDown("1")){ lineSize = 1; }
		else if (Input.GetKeyDown("2")){ lineSize = 5; }
		else if (Input.GetKeyDown("3")){ lineSize = 15; }
        else if (Input.GetKeyDown(KeyCode.Q)) { lineColor = new Color(9, 112, 84, 255) / 255; }
        else if (Input.GetKeyDown(KeyCode.W)) { lineColor = new Color(255, 222, 0, 255) / 255; }
        else if (Input.GetKeyDown(KeyCode.E)) { lineColor = new Color(101, 153, 255, 255) / 255; }
        else if (Input.GetKeyDown(KeyCode.A)) { lineColor = new Color(255, 153, 0, 255) / 255; }
        else if (Input.GetKeyDown(KeyCode.S)) { lineColor = new Color(210, 67, 60, 255) / 255; }
        else if (Input.GetKeyDown(KeyCode.D)) { lineColor = new Color(0, 0, 0, 255) / 255; }

    }
	
	void OnGUI() 
	{
		GUI.Label (new Rect (5,0,250,25), "Press 'Space' to clear the screen...");
		GUI.Label (new Rect (5,15,250,25), "Press '1', '2' or '3' to change sizes...");
		GUI.Label (new Rect (5,30,300,25), "Press 'q', 'w', 'e', 'a', 's' or 'd' to change colors...");
	}
	
	void OnPostRender () 
	{		
		// Passed by ref so the call can set the field before SetPass uses it.
		Line.AssignLineMaterial(ref lineMaterial);
		
		lineMaterial.SetPass(0);
		
		GL.PushMatrix();
		GL.LoadPixelMatrix();
		GL.Viewport(new Rect(0, 0, Screen.width, Screen.height));		
		
		for (int i = 0; i < lines.Count; i++) 
		{
			lines[i].Draw();	
		}
		
		GL.PopMatrix();
	}
}
