/*
 * Stops a bomb on contact with ground, a player or a pit and plays its explosion animation; the
 * public method removes the bomb's object.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Ground" ||
            collision.collider.tag  == "Player" ||
            collision.collider.tag  == "Pit")
        {
            this.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
            this.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            // Normalized time 0 starts the explosion clip from its beginning.
            this.GetComponent<Animator>().Play("BombExplode", -1, 0);
        }
    }
    public void Destroy()
    {
        Destroy(gameObject);
    }
}
