/*
 * Every frame, keeps this object at screen point (width/4, height/5), five world units from the
 * camera.
 */
using UnityEngine;

[System.Serializable]
public class bottom_L3 : MonoBehaviour {
	
	public virtual void  Start (){
	}
	
	public virtual void  Update (){
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 4, Screen.height / 5, 5));
	}
	
	public virtual void  Main (){
	}
	
}
