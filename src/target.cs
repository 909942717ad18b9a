/*
 * Target fixed at z 4 at start; when a sphere hits it, it shows the explision material and then
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class target : MonoBehaviour {
	public Material explision;
	[System.NonSerialized]
	static public  int maxTargets = 3;
	[System.NonSerialized]
	static public  int currentTargets = maxTargets;
	
	public virtual void  Start (){
		Vector3 position = transform.position;
		position.z = 4;
		transform.position = position;
	}
	
	public virtual void  Update (){
	}
	
	public virtual IEnumerator  OnCollisionEnter ( Collision collision  ){
		if (collision.gameObject.tag == "sphere")
		{
			renderer.material = explision;
			// Unity runs this IEnumerator handler as a coroutine, so the material shows for 0.07
			// seconds before removal.
			yield return new WaitForSeconds(0.07f);	
			Destroy(gameObject);
		}
	}
	
	public virtual void  Main (){
	}
	
}
