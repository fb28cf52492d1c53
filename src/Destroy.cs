using UnityEngine;

public class Destroy : MonoBehaviour
{

    public float destroyAfter;
    // Start is called before the first frame update
    void Start()
    {
        // Removes this object destroyAfter seconds after Start. Zero removes it at the end of the
        // frame.
        Destroy(gameObject, destroyAfter);
    }
}
