/*
 * Moves the cannon up and down with the Vertical axis and keeps it inside a band of the screen.
 * Movement runs in FixedUpdate and the clamp in Update.
 */
using UnityEngine;

[System.Serializable]
public class cannonController : MonoBehaviour
{
    public float upmost;
    public float downmost;
    public float cubeposition;

    public virtual void Start()
    {
        // Places the cannon 45 pixels from the left edge, halfway up the screen, at depth 5.
        this.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(45, Screen.height / 2, 5));
    }

    public virtual void Update()
    {
        // The limits are recomputed every frame, so they follow resolution or camera changes: 40
        // pixels below the top and 44 above the bottom.
        upmost = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height - 40, 5)).y;
        downmost = Camera.main.ScreenToWorldPoint(new Vector3(0, 44, 5)).y;
        cubeposition = this.transform.position.y;
        if (cubeposition > upmost)
        {
            Vector3 position = this.transform.position;
            position.y = upmost;
            this.transform.position = position;
        }

        if (cubeposition < downmost)
        {
            Vector3 position = this.transform.position;
            position.y = downmost;
            this.transform.position = position;
        }
    }

    public virtual void FixedUpdate()
    {
        // Moves along the cannon's local up at 20 units per second at full input; in FixedUpdate,
        // Time.deltaTime gives the fixed step.
        this.transform.Translate(Vector3.up * 20 * Time.deltaTime * Input.GetAxis("Vertical"));
    }

    public virtual void Main()
    {
    }
}
