/*
 * Runs a lift that starts when an object named front wheel or rear wheel first touches it. After 2
 * seconds, delaytoMove raises the back gate by posToIncrease and enables movement. Update then
 * waits 60 more frames and moves the object 0.1 along local -Z each frame until its height passes
 * targetObj. It then lowers the front gate once.
 */
using UnityEngine;
using System.Collections;

public class truckCarrierVerticle : MonoBehaviour {
	
	public GameObject backGate;
	public GameObject frontGate;
	public GameObject targetObj; //Top position
	public float posToIncrease; //how much to increase
	
	private bool collidedOnce;
	private GameObject targetReference;
	private bool canMove;
	private int count;
	private bool frontGateOpen;

	void Start () {
		
	}
	
	void OnCollisionEnter(Collision cols){
		if(cols.gameObject.name == "front wheel" || cols.gameObject.name == "rear wheel")
		{
			// collidedOnce makes every later wheel contact ignored, so the coroutine starts once.
			if(!collidedOnce){
				StartCoroutine("delaytoMove");
				collidedOnce = true;
				targetReference = cols.gameObject;
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(canMove)
		{			
			count++;
			if(count >=60)
			{
				if(transform.position.y <= targetObj.transform.position.y ){
					transform.Translate(0,0,-0.1f);
				}
				else if(transform.position.y >= targetObj.transform.position.y && !frontGateOpen)
				{
					// frontGateOpen stops this tween from being restarted on later frames.
					iTween.MoveTo(frontGate, iTween.Hash("y", frontGate.transform.position.y - posToIncrease, "time", 0.2f , "delay", 0,"easetype","spring"));
					frontGateOpen = true;
				}
			}
		}
		
		
	}
	
	IEnumerator delaytoMove(){
		yield return new WaitForSeconds(2f);
		canMove = true;
		
		iTween.MoveTo(backGate, iTween.Hash("y", backGate.transform.position.y + posToIncrease, "time", 0.2f, "delay", 0,"easetype","spring"));
	
	}
	
}
