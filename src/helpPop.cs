/*
 * Sizes the close texture larger than the screen, about 1.25 times its width and 1.43 times its
 * height, offset left by width/12.5 and down by height/2.5.
 */
using UnityEngine;

public class helpPop : MonoBehaviour
{

    GUITexture helpClose;
	// Use this for initialization
	void Start () {
        helpClose = GameObject.Find("helpClose").guiTexture;
        helpClose.pixelInset = new Rect(Screen.width/-12.5f, Screen.height/-2.5f, Screen.width/0.8f, Screen.height/0.7f);
	}
}
