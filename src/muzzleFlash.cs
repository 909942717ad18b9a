/*
 * Hides its renderer at start and shows it for 0.1 seconds each time the createMuzzleFlash
 * coroutine runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class muzzleFlash : MonoBehaviour
{
    public virtual void Start()
    {
        renderer.enabled = false;
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// The shooting controller starts this on every shot, so overlapping shots may hide the flash
    /// early.
    /// </summary>
    public virtual IEnumerator createMuzzleFlash()
    {
        renderer.enabled = true;
        yield return new WaitForSeconds(0.1f);
        renderer.enabled = false;
    }

    public virtual void Main()
    {
    }
}
