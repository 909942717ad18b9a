/*
 * Each frame, stretches this object into a horizontal bar 5 pixels below the top screen edge, so
 * it follows the screen size.
 */
using UnityEngine;

[System.Serializable]
public class TopMargin : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height - 5, 5));
        // Twice the world x of the right edge equals the visible width only when the camera is
        // centred on x = 0.
        var width = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 5)).x * 2;
        var localScale = this.transform.localScale;
        localScale.x = width;
        this.transform.localScale = localScale;
    }

    public virtual void Main()
    {
    }
}
