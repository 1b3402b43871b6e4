/*
 * Moves the camera right on every physics step and never stops or reverses it. The step depends on
 * how far the camera is ahead of the current player: 0.015 when more than 3 units ahead, 0.04 when
 * behind, and 0.02 in between.
 */
using UnityEngine;

public class CamOper : MonoBehaviour
{
    public Transform cam;
    // Update is called once per frame
    void FixedUpdate()
    {
        // Gap is camera x minus player x. For example, camera at 5 and player at 1 gives 4, so the
        // camera creeps.
        if (cam.position.x- RoleManager.instance.nowPlayer.transform.position.x> 3)
        {
            Vector3 p = new Vector3(cam.position.x+0.015f, cam.position.y, cam.position.z);
            cam.position = p;
        }
        else if (cam.position.x- RoleManager.instance.nowPlayer.transform.position.x < 0)
        {
            Vector3 p = new Vector3(cam.position.x+0.04f , cam.position.y, cam.position.z);
            cam.position = p;
        }
        else if( cam.position.x - RoleManager.instance.nowPlayer.transform.position.x <= 3 )
        {
            if (cam.position.x - RoleManager.instance.nowPlayer.transform.position.x >= 0)
            {
                Vector3 p = new Vector3(cam.position.x + 0.02f, cam.position.y, cam.position.z);
                cam.position = p;
            }
            
        }

        
    }
}
