/*
 * Placed once at start at the screen's centre, five units from the camera; nothing here moves it
 * later.
 */
using UnityEngine;

[System.Serializable]
public class middle_L3 : MonoBehaviour {
	
	public virtual void  Start (){
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 5));
	}
	
	public virtual void  Update (){
	}	
	public virtual void  Main (){
	}
	
}
