/*
 * Spins the object about z by speed degrees each frame.
 */
using UnityEngine;

public class UiRotation : MonoBehaviour
{

     Vector3 rot;

    public float speed = 1.0f;

    void Start()
    {
        // speed is read only here, so later changes have no effect.
        rot = new Vector3(0, 0, speed);
    }

    void Update()
    {
        transform.Rotate(rot);
    }
}
