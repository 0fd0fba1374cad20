/*
 * At start, sizes the promo GUI texture to half the screen width by a quarter of it.
 */
using UnityEngine;

public class promoAllignment : MonoBehaviour {
	
	private GUITexture promoAd;
	
	void Start(){
		promoAd = GameObject.Find("promo").guiTexture;
		promoAd.pixelInset = new Rect(0,0,Screen.width /2 ,Screen.width /4 );
	}
	
	
	
	void Update(){
	
	}
}
