/*
 * Each frame, stretches this object into a vertical bar 4 pixels in from the left screen edge, so
 * it follows the screen size.
 */
using UnityEngine;

[System.Serializable]
public class LeftMargin : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(4, Screen.height / 2, 5));
        // Twice the world y of the top edge equals the visible height only when the camera is
        // centred on y = 0.
        var height = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 5)).y * 2;
        var localScale = this.transform.localScale;
        localScale.y = height;
        this.transform.localScale = localScale;
    }

    public virtual void Main()
    {
    }
}
