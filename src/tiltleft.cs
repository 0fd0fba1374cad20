using UnityEngine;

public class tiltleft : MonoBehaviour {
	public static bool leftrot;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// leftrot stays true from a press on this collider until the button is released.
	/// </summary>
	void OnMouseDown(){
	leftrot = true;
	}

	void OnMouseUp(){
	leftrot = false;
	}
}
