/*
 * Pulses the object's x and y scale between about 0.9 and 1.1, by 0.005 per frame.
 */
using UnityEngine;

public class UiScale : MonoBehaviour
{

     Vector3 v;
     bool isScale = true;

    // Update is called once per frame
    void Update()
    {
        v = transform.localScale;
        // Direction flips only after a bound is crossed, so growing stops once x first exceeds
        // 1.1.
        if (isScale)
        {
            v.x += 0.005f;
            v.y += 0.005f;
            transform.localScale = v;

            if (v.x > 1.1f)
            {
                isScale = false;
            }
        }
        else
        {
            v.x -= 0.005f;
            v.y -= 0.005f;
            transform.localScale = v;

            if (v.x < 0.9f)
            {
                isScale = true;
            }
        }
    }

}
