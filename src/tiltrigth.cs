using UnityEngine;

public class tiltrigth : MonoBehaviour {
	
	public static bool rightrot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// rightrot stays true from a press on this collider until the button is released.
	/// </summary>
	void OnMouseDown(){
		rightrot = true;
	}
	
	void OnMouseUp(){
		rightrot = false;
	}
}
