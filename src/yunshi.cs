/*
 * Moves an object downward that ends the game if it hits the player. On its first other hit,
 * except one named base2, it breaks and drops out of play.
 */
using UnityEngine;

public class yunshi : MonoBehaviour
{
    private bool isLife =true;
 void Start()
 {
    // The object is removed after 6 seconds whatever happens.
    Destroy(gameObject,6);
 }
 void FixedUpdate()
 {
    if(isLife)
    {
        // It moves 0.05 units down per physics step in its own local space, and only while still
        // alive.
        transform.Translate(new Vector2(0,-0.05f));
    }

 }
 

 private  void OnCollisionEnter2D(Collision2D col)
 {
      if(col.gameObject.name=="player" && isLife)
            {
            
                ContactPoint2D info = col.contacts[0];
                Vector3 pos = info.point;
                GameObject.Instantiate(PoolManager.instance.xsuili1, pos, Quaternion.identity);
                GameManager.instance.EndGame();
            }
            else if(isLife && col.gameObject.name != "base2"){
                  // Clearing isLife stops the movement and makes later collisions ignored. Gravity
                  // then takes over, and the trigger collider lets the object fall through
                  // whatever it hit.
                  isLife=false;
               Destroy(gameObject.transform.GetChild(0).gameObject);
               transform.GetComponent<Rigidbody2D>().gravityScale=1f;
                     ContactPoint2D info = col.contacts[0];
                Vector3 pos = info.point;
                GameObject.Instantiate(PoolManager.instance.xsuili2, pos, Quaternion.identity);

               transform.GetComponent<BoxCollider2D>().isTrigger =true;
            }
 }
}
