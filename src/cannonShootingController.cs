/*
 * Charges a shot while space is held and fires a ball on release. Each shot uses up one of
 * sphereController's balls and starts the muzzle flash coroutine.
 */
using UnityEngine;

[System.Serializable]
public class cannonShootingController : MonoBehaviour
{
    public Rigidbody sphere;
    [System.NonSerialized]
    public static float amountOfForce;
    public muzzleFlash muzzleController;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Nothing happens once balls reaches 0. While space is held the charge grows by elapsed
        // seconds and is set to 1.1 once it reaches that. On release a ball fires. In every other
        // frame the charge goes back to 0.75.
        if (sphereController.balls != 0)
            if (Input.GetKey("space"))
                if (amountOfForce < 1.1f)
                    amountOfForce += Time.deltaTime;
                else
                    amountOfForce = 1.1f;
            else
                if (Input.GetKeyUp("space"))
                {
                    var ball = (Rigidbody)Object.Instantiate(sphere, this.transform.position, this.transform.rotation);
                    // Force is charge times 500: an instant tap gives 375, and holding for 0.2
                    // seconds gives 0.95, which is 475.
                    ball.AddRelativeForce(Vector3.down * amountOfForce * 500);
                    sphereController.balls--;
                    // The flash object is looked up by tag on every shot.
                    muzzleController = (muzzleFlash)GameObject.FindGameObjectWithTag("muzzleFire").GetComponent(typeof(muzzleFlash));
                    muzzleController.StartCoroutine_Auto(muzzleController.createMuzzleFlash());
                }
                else
                    amountOfForce = 0.75f;
    }

    public virtual void Main()
    {
    }
}
