using UnityEngine;

public class GORotation : MonoBehaviour
{
    private Vector3 rot;
    public float speed = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
        // rot is built once here, so later changes to speed have no effect. It turns speed degrees
        // around z each fixed step.
        rot = new Vector3(0f, 0f, speed);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        transform.Rotate (rot);
    }
}
