/*
 * A power-up body placed near the top of the screen that shows allMaterials[0] above world y 0 and
 * [2] below until it is hit. A sphere hit pushes both bodies right and switches it to [1];
 * touching a target removes both objects.
 */
using UnityEngine;

[System.Serializable]
public class powerUp : MonoBehaviour {
	public Rigidbody sphere;
	public Material[] allMaterials;
	public bool hit = false;
	
	public virtual void  Start (){
		// Screen.width/1.5f puts it two-thirds across, 30 pixels below the top, four units from
		// the camera.
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width/1.5f, Screen.height - 30,4));
	}
	
	public virtual void  Update (){
		// Once hit is set, Update stops changing the material, so [1] from the collision stays.
		if (hit == false)
		{
			if (transform.position.y > 0)
			{
				renderer.material = allMaterials[0];
			}
			else
			{
				renderer.material = allMaterials[2];
			}
		}
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  ){
		if (collision.gameObject.tag == "sphere")
		{
			hit = true;
			gameObject.rigidbody.AddForce(Vector3.right * 500);
			renderer.material = allMaterials[1];
			collision.gameObject.rigidbody.AddForce(Vector3.right * 300);
		}
		if (collision.gameObject.tag == "target")
		{
			// Shared static count, also lowered by sphereController, and used there for scoring.
			target.currentTargets --;
			Destroy(collision.gameObject);
			Destroy(gameObject);
		}
	}
	
	public virtual void  Main (){
	}
	
}
