using UnityEngine;

public class RotationZero : MonoBehaviour
{
    Quaternion q;
    // Update is called once per frame
    void Update()
    {
        
         q = Quaternion.Euler(new Vector3(0,0,0));
        // World rotation is reset every frame, so a rotating parent or physics never leaves this
        // object tilted.
        transform.rotation = q;
    }
}
