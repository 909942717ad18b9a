/*
 * Drives a bouncing sphere. Each wall or cover hit uses one of its own bulletBounce and one from
 * the static allBounces pool, and each target hit adds ten to the pool. The sphere is destroyed at
 * bulletBounce 0 or below y -10. When the pool reaches 0, any score is saved and scene 0 loads.
 */
using UnityEngine;

[System.Serializable]
public class sphereController : MonoBehaviour {
	public int bulletBounce;
	[System.NonSerialized]
	static public  int balls;
	public Material[] allMaterials;
	[System.NonSerialized]
	static public  int allBounces = 0;
	
	public virtual void  Start (){
		Vector3 position = transform.position;
		// Same depth as targets, which also set z to 4.
		position.z = 4;
		transform.position = position;
	}
	
	public virtual void  Update (){
		if (transform.position.y < -10)
		{
			Destroy(gameObject);
		}
		if (bulletBounce == 1)
		{
			renderer.material = allMaterials[1];
		}
		else
		{
			if (bulletBounce == 0)
			{
				Destroy(gameObject);
			}
		}
		if (allBounces == 0 )
		{
			// The score is saved only when a nickname exists and at least one target is gone.
			if (PlayerPrefs.HasKey("currentNickname") && target.currentTargets != target.maxTargets)
			{
				var currentPoints = 0;
				var nickname = PlayerPrefs.GetString("currentNickname");
				var playerScript = (playerPrefsx)GameObject.FindGameObjectWithTag("playerPrefXObject").GetComponent(typeof(playerPrefsx));
				// Each destroyed target is worth 10: with max 3 and 1 left, 20 points are added.
				level.sessionPoints += (target.maxTargets - target.currentTargets) * 10;
				var scorePointsList  = new System.Collections.Generic.List<int>();
				scorePointsList.Add(level.sessionPoints);
				// Leaves currentPoints at the last stored value for this nickname, or 0 if none is
				// stored.
				for(var i = 0; i < playerPrefsx.GetIntArray(nickname).Length; i++)
				{
					currentPoints = playerPrefsx.GetIntArray(nickname)[i];
				}
				if(level.sessionPoints > currentPoints)
				{
					// Replaces the stored array with a single entry, the new session total.
					playerPrefsx.SetIntArray(nickname , scorePointsList.ToArray());
				}
				var allNicknamesList = new System.Collections.Generic.List<string>();
				for(var i = 0; i < playerPrefsx.GetStringArray("allNicknames").Length; i++)
				{
					allNicknamesList.Add(playerPrefsx.GetStringArray("allNicknames")[i]);
				}
				if(allNicknamesList.Count == 0)
				{
					allNicknamesList.Add(nickname);
					playerPrefsx.SetStringArray("allNicknames" , allNicknamesList.ToArray());
				}
				else
				{
					// Appends the nickname only if it is not listed yet.
					if(!allNicknamesList.Contains(nickname))
					{
						allNicknamesList.Add(nickname);
						playerPrefsx.SetStringArray("allNicknames" , allNicknamesList.ToArray());
					}
				}
				
			}				        
			mainMenu.gameOver = true;
            Application.LoadLevel(0);
		}
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  ){
		if (collision.gameObject.tag == "target")
		{
			balls ++;
			target.currentTargets--;
			// A target hit refunds ten bounces to the shared pool.
			allBounces += 10;
		}
		if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "cover")
		{
			bulletBounce--;
			allBounces --;
		}
	}
	
	public virtual void  Main (){
	}
	
}
