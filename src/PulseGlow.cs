/*
 * Makes a sprite glow by bouncing its alpha between about 0.6 and 1.
 */
using UnityEngine;


public class PulseGlow : MonoBehaviour
{

    private SpriteRenderer spr;

    private bool isFadingIn;

    private float min = 0.6f;


    private float speed = 0.01f;


    // Use this for initialization
    void Start()
    {

        spr = transform.GetComponent<SpriteRenderer>();
    }


    void Update()
    {

        // Each rendered frame moves alpha by a random 0.01 to 0.03, so pulse speed depends on
        // frame rate. Alpha starts falling because isFadingIn begins false, and direction flips at
        // 1 or below 0.6.
        speed = Random.Range(0.01f, 0.03f);


        if (isFadingIn)
        {
            Color c = spr.color;
            c.a += speed;
            spr.color = c;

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
