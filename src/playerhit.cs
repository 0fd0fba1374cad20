/*
 * Casts a 0.1-unit ray straight up from this object each frame.
 */
using UnityEngine;

public class playerhit : MonoBehaviour {
	
	void Update () {
		RaycastHit hit;
		if(!Physics.Raycast(transform.position, Vector3.up, out hit, 0.1f))
		{
		}
		else{}
	}
}
