/*
 * Makes an Image pulse. On each physics step its alpha moves by a new random amount between 0.01
 * and 0.03, falling until below 0.1 and then rising until it reaches 1, then falling again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiHuxi : MonoBehaviour
{
    private Image spr;
    private bool isFadingIn =false;
    private float min = 0.1f;
    private float speed=0.02f;
    // Start is called before the first frame update
    void Start()
    {
        spr = transform.GetComponent<Image>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        speed = Random.Range(0.01f, 0.03f);
        if (isFadingIn)
        {
            Color c = spr.color;
            c.a += speed;
            spr.color = c;
            // Alpha can pass 1, or drop below 0.1, by up to one step before the direction flips.
            if (c.a >= 1)
            {
                isFadingIn = false;
               
            }
        }
        else 
        {
            Color c = spr.color;
            c.a -= speed;
            spr.color = c;
            if (c.a < min)
            {
                isFadingIn = true;
            }
        }
    }
}
