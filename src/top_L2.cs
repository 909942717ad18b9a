/*
 * Every frame, pins this object at screen point (250, height/1.35), five units from the camera.
 */
using UnityEngine;

[System.Serializable]
public class top_L2 : MonoBehaviour {
	
	public virtual void  Start (){
	}

	public virtual void  Update (){
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(250, Screen.height / 1.35f, 5));
	}
	
	public virtual void  Main (){
	}

}
