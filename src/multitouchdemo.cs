/*
 * Turns touches, the left mouse button and the arrow keys into the static driving flags Right,
 * Left, accelG and deAccelG. Update clears the flags every frame, then MovementControl sets each
 * flag whose button rectangle contains an input position. So a flag stays true only while
 * something is held over its button. Mouse input is skipped while WebViewTest reports the
 * more-games view as showing.
 */
using UnityEngine;

public class multitouchdemo : MonoBehaviour {
	
	public GUITexture buttonTurnRight;
	public GUITexture buttonDriveBackwards;
	public GUITexture buttonTurnLeft;
	public GUITexture buttonDrive;
	public static bool deAccelG;
	public static bool Right;
	public static bool Left;
	
	public bool DriveBackwards;
	public bool Drive;
	
	private int BTouchCount = 0;
	private bool Released = false;
	
	public static bool accelG = false;
	
	GameObject playerAnim;
	
	private void MovementControl (Vector2 position){
		
		if(buttonTurnRight.GetScreenRect().Contains(position)){
			Right = true;
			// BTouchCount counts consecutive positions over the right button and drops to zero on
			// any position outside it.
			BTouchCount++;
		}else{
			BTouchCount = 0;
			Released = true;
		}
		if(buttonTurnLeft.GetScreenRect().Contains(position)){
			Left = true;
		}
		if(buttonDrive.GetScreenRect().Contains(position)){
			accelG = true;
		}
		if(buttonDriveBackwards.GetScreenRect().Contains(position)){
			deAccelG = true;
		}
	}
	
	void Start(){
		playerAnim = GameObject.Find("charwithanim");
		// Each button becomes a square one twelfth of the screen width, e.g. 80 by 80 pixels on a
		// 960-pixel-wide screen.
		buttonDrive.pixelInset = new Rect(0,0, Screen.width / 12, Screen.width / 12);
		buttonDriveBackwards.pixelInset = new Rect(0,0, Screen.width / 12, Screen.width / 12);
		buttonTurnRight.pixelInset = new Rect(0,0, Screen.width / 12, Screen.width / 12);
		buttonTurnLeft.pixelInset = new Rect(0,0, Screen.width / 12, Screen.width / 12);
	}
		

	void Update () {
		
		Right = false;
		Left = false;
		accelG = false;
		deAccelG = false;
		
		Input.multiTouchEnabled = true;
		for(int i=0; i<Input.touches.Length; i++){
			MovementControl(Input.touches[i].position);
		}
		
		
		if(Input.GetMouseButton(0)){	
			if(WebViewTest.ismoreGamesShowing == true)
			{
				print("unity don't click on any thing");
			}
			else{
				MovementControl(Input.mousePosition);
			}
		}
		if(Input.GetKey(KeyCode.UpArrow)){accelG = true;}
		if(Input.GetKey(KeyCode.DownArrow)){deAccelG = true;}
		if(Input.GetKey(KeyCode.LeftArrow)){Left = true;}
		if(Input.GetKey(KeyCode.RightArrow)){Right = true;}
	}
	
}
