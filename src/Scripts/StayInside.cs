using UnityEngine;

public class StayInside : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Clamped every frame, e.g. (20, -6) becomes (15, -4).
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -15, 15), Mathf.Clamp(transform.position.y, -4, 8), transform.position.z);
    }
}
