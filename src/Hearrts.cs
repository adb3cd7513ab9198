using UnityEngine;

/// <summary>
/// A thrown heart is removed on its first contact with the ground or the player.
/// </summary>
public class Hearrts : MonoBehaviour
{
   private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.tag == "Ground"|| collision.collider.tag == "Player")//if the heart hit the ground
        {
                Destroy(this.gameObject);//the heart is removed
        }
    }
}
