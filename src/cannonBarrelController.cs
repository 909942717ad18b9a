/*
 * Turns the barrel around z with the Horizontal axis, holds it between 240 and 300 degrees, and
 * publishes the result in a static field.
 */
using UnityEngine;

[System.Serializable]
public class cannonBarrelController : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts can read the barrel's z rotation without holding a reference to it.
    /// </summary>
    [System.NonSerialized]
    public static float angle;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (transform.eulerAngles.z > 240 && transform.eulerAngles.z < 300)
        {
            // At full input this turns 30 degrees per second, with the direction given by the sign
            // of the axis.
            transform.Rotate(Vector3.back * 30 * Time.deltaTime * Input.GetAxis("Horizontal"));
        }
        else if (transform.eulerAngles.z < 240)
        {
            Vector3 eulerAngles = transform.eulerAngles;
            // Snaps back just inside the range so the next frame passes the first test again, for
            // example 238 becomes 240.01.
            eulerAngles.z = 240.01f;
            transform.eulerAngles = eulerAngles;
        }
        else if (transform.eulerAngles.z > 300)
        {
            Vector3 eulerAngles = transform.eulerAngles;
            eulerAngles.z = 299.99f;
            transform.eulerAngles = eulerAngles;
        }

        angle = transform.eulerAngles.z;
    }

    public virtual void Main()
    {
    }
}
