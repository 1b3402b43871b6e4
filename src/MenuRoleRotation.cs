using UnityEngine;
using UnityEngine.UI;

public class MenuRoleRotation : MonoBehaviour
{
    public Transform egg;
    private void Awake()
    {
        // Find needs "Egg" to be active at Awake. The spin is 1 degree clockwise per frame, so its
        // speed follows the frame rate.
        egg= GameObject.Find("Egg").transform;
    }

    // Update is called once per frame
    void Update()
    {
        
         egg.Rotate (new Vector3(0,0,-1));
    }
}
