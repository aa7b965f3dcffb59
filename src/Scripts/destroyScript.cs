using UnityEngine;

public class destroyScript : MonoBehaviour
{
	public float destroyTime = 3f;
    // Start is called before the first frame update
    void Start()
    {
        // The countdown starts at Start, so the object lives destroyTime seconds, 3 by default.
        Destroy(gameObject, destroyTime);
    }
}
