/*
 * While an object named exactly player stays inside this trigger, it is pushed up a little on each
 * physics step.
 */
using UnityEngine;

public class FengForce : MonoBehaviour
{
    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.name== "player")
        {
            col.gameObject.transform.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 1.5f);
            print("风");
        }
    }
}
