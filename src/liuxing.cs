/*
 * Moves left, ending the game on contact with the player, until it hits "lineCol". After that it
 * loses its first child and falls under gravity. It is destroyed after 10 seconds in any case.
 */
using UnityEngine;

public class liuxing : MonoBehaviour
{
    bool isLife = true;
    void Start()
    {
        Destroy(gameObject, 10f);
    }

    void FixedUpdate()
    {
        if (isLife)
        {

            // Moves 0.05 units per physics step in local space.
            transform.Translate(new Vector2(-0.05f, 0));

        }

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.name == "player" && isLife)
        {
            GameManager.instance.EndGame();
        }
        else if (col.gameObject.name == "lineCol" && isLife)
        {
            isLife = false;
            Destroy(gameObject.transform.GetChild(0).gameObject);
            transform.GetComponent<Rigidbody2D>().gravityScale = 1;
     

        }

    }
}
