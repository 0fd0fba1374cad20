/*
 * Finds the imageComp object, then a coroutine downloads the image at gameImg and shows it on this
 * object's GUI texture.
 */
using UnityEngine;
using System.Collections;

public class mGamesStrip : MonoBehaviour {

	public  string gameImg;
	public string gameName;
	public string gameDes;
	public string gameLinkTo;
	public GameObject imgcompp;
	
	void Start(){	
		imgcompp = GameObject.Find("imageComp");
		StartCoroutine("LoadImage");
	}
	
	IEnumerator LoadImage()
	{
		Texture2D texture = new Texture2D(100, 100);
		WWW www = new WWW(gameImg);
		yield return www;
		www.LoadImageIntoTexture(texture);
		guiTexture.texture = texture;
	}
}
