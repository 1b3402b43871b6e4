using UnityEngine;

public class LigthRotation : MonoBehaviour
{
    private Vector3 rot;
    public float speed = 1f;
    // Start is called before the first frame update
    void Start()
    {

        // rot is built once here, so later changes to speed have no effect. It turns speed degrees
        // around x each fixed step.
        rot = new Vector3(speed, 0, 0);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        
        transform.Rotate(rot);
    }
}
