using UnityEngine;

public class PulseFadeLimited : MonoBehaviour
{

    private SpriteRenderer spr;

    private bool isFadingIn;

    private float min = 0.1f;


    private float speed = 0.02f;
    private int pulseCount = 0;


    // Use this for initialization
    void Start()
    {

        spr = transform.GetComponent<SpriteRenderer>();
    }


    /// <summary>
    /// Alpha moves by a random step of 0.01 to 0.03 each physics step. After the third dip below
    /// 0.1 the object disables itself. pulseCount is reset first, so a re-enabled object pulses
    /// three more times.
    /// </summary>
    void FixedUpdate()
    {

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
                pulseCount++;

            }
        }

        if (pulseCount >= 3)
        {
            pulseCount = 0;
            gameObject.SetActive(false);

        }
    }
}
