/*
 * Publishes which on-screen controls are held as the static flags acc, left and right. Each frame,
 * every touch is raycast from the main camera. A flag turns on when a touch begins over the
 * collider with the matching name, and off when that touch ends or is canceled. With no touches,
 * all three flags are cleared.
 */
using UnityEngine;

public class multipletouch : MonoBehaviour {
	
	public static bool acc=false;
	public static bool left=false;
	public static bool right=false;
	
	void Update () 
	{	
	
		if(Input.touches.Length<=0)
		{
		acc=false;
		left=false;
		right=false;
		}
		else
		{
		for(int i=0;i<Input.touchCount;i++)
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			if( Physics.Raycast( ray, out hit ) )
			{
			// Accelerate also needs the touch to fall inside this object's GUI texture; Left and
			// Right need only the raycast hit.
			if(guiTexture.HitTest(Input.GetTouch(i).position))
		    {
		        if(hit.collider.name=="Accelarate") {
					
					if( Input.GetTouch(i).phase == TouchPhase.Began ) {
						acc=true;
					}
					else if( Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled ) {
						acc=false;
					}
					
				}
				
		    }
			}
			
			if(hit.collider != null && hit.collider.name=="Left") {
					
					if( Input.GetTouch(i).phase == TouchPhase.Began ) {
						left=true;
					}
					else if( Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled ) {
						left=false;
					}
					
				}
			if(hit.collider != null && hit.collider.name=="Right") {
					
					if( Input.GetTouch(i).phase == TouchPhase.Began ) {
						right=true;
					}
					else if( Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled ) {
						right=false;
					}
					
				}	
		}
		}
		
	}
	
}
