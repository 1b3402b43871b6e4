using UnityEngine;

public class Role : MonoBehaviour
{
    private Rigidbody2D rig;

    // Start is called before the first frame update
    void Start()
    {
        rig = transform.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Constant push right. Only rightward speed is capped, at 2, and y velocity is left to
        // physics.
        rig.AddForce(new Vector2(3f,0));
        if (rig.velocity.x>2)
        {
            rig.velocity = new Vector2(2, rig.velocity.y);
        }
    }
}
