/*
 * Spins the object slowly, resets it to (0, 5) on R, and lets the mouse drag it in world space.
 */
using UnityEngine;

public class sunMovement : MonoBehaviour
{
    Transform[] path;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            transform.position = new Vector2(0, 5);
        }
        // Half a degree per frame, so the spin speed follows the frame rate.
        transform.Rotate(Vector3.forward * 0.5f);
    }

    void OnMouseDrag()
    {
        Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        Vector2 objpos = Camera.main.ScreenToWorldPoint(mousePos);
        transform.position = objpos;
    }
}
