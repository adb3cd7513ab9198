/*
 * Moves a projectile left at a set speed and removes it about two seconds after its first frame.
 */
using UnityEngine;

public class Cherry : MonoBehaviour{
    public float movementspeed;

    private void Update(){
        GetComponent<Rigidbody2D>().velocity = Vector2.left * movementspeed;
        Invoke("Destroy",2f);
    }

    private void Destroy() {
        Destroy(gameObject);
    }
}
