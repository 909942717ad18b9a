/*
 * Every frame, keeps this object 200 pixels in from the right edge, halfway up, five units deep.
 */
using UnityEngine;

[System.Serializable]
public class middle_L1 : MonoBehaviour {
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - 200, Screen.height / 2, 5));
	}
	
	public virtual void  Main (){
	}
}
