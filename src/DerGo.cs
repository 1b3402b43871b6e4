using UnityEngine;

public class DerGo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
        // The object destroys itself 3 seconds after Start.
        Destroy(gameObject,3);
       
    }
}
