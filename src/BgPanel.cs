/*
 * Activates one random child among indexes 0 to 209, so the object needs at least 210 children.
 */
using UnityEngine;

public class BgPanel : MonoBehaviour
{

    public void PlayXX()
    {
        int num = Random.Range(0, 210);
        transform.GetChild(num).gameObject.SetActive(true);
    }

}
