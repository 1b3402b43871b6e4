/*
 * Flashes a UI Image as an alarm. While IsAlarmActive is set, which the star pickups do, the image
 * is tinted orange-red and its alpha pulses between 0.1 and 1. After three pulses the alarm
 * switches itself off and the image returns to white.
 */
using UnityEngine;
using UnityEngine.UI;

public class jinggao : MonoBehaviour
{

    private Image spr;

    private bool isFadingIn;
    public bool IsAlarmActive = false;

    private float min = 0.1f;


    private float speed = 0.02f;
    private int pulseCount = 0;


    // Use this for initialization
    void Start()
    {

        spr = transform.GetComponent<Image>();
    }

    void FixedUpdate()
    {


        if (IsAlarmActive == true)
        {
            // Only RGB is replaced; the current alpha carries over, so the pulse continues
            // smoothly.
            spr.color = new Color(1,0.2f, 0, spr.color.a);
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

                // A dip below 0.1 counts one pulse; falling from 1 at 0.02 per physics step takes
                // about 46 steps.
                if (c.a < min)
                {
                    isFadingIn = true;
                    pulseCount++;

                }
            }
        }
        else
        { spr.color = Color.white; }

        // The counter is reset here, so the next activation again gives three pulses.
        if (pulseCount >= 3)
        {
            IsAlarmActive = false;
            spr.color = Color.white;
            pulseCount = 0;

        }
    }
}
