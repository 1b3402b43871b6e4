using UnityEngine;

public class RotationZero : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        
        // World rotation is reset every frame, so a rotating parent or physics never leaves this
        // object tilted.
        transform.rotation = Quaternion.identity;
    }
}
