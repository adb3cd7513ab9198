/*
 * Flies an object back and forth between two x limits each physics step. A coroutine drops a bomb
 * below it at random intervals for as long as it runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Plane : MonoBehaviour {
    public SpriteRenderer SR;
    public GameObject Bomb;
    public AudioSource DropBomb;
    public float BombIntervals;
    public float MovementSpeed;
    public Rigidbody2D rb;
    public float MaxXPosition;
    public float MinXPosition;
    public bool Left;

    private void Start(){
        StartCoroutine(BombAway());
    }

    private void FixedUpdate(){
        if(Left){
            // When the plane reaches a limit, only the direction changes on that step, so the
            // previous velocity carries for one more step.
            if(transform.position.x <= MinXPosition){//going the left way
                Left = false;
            }else{
                SR.flipX = false;
                
                Vector2 move = new Vector2(-MovementSpeed,rb.velocity.y);
                rb.velocity = move;
            }
        }else{
            if(transform.position.x >= MaxXPosition){//going the right way
                Left = true;
            }else{
                SR.flipX = true;
                Vector2 move = new Vector2(MovementSpeed,rb.velocity.y);
                rb.velocity = move;
            }
        }
    }

    IEnumerator BombAway(){
        while(true){
            if(GetComponent<Renderer>().isVisible){
                DropBomb.Play();
            }
            // The bomb spawns one unit below the plane whether or not it is visible; only the
            // sound depends on visibility.
            Instantiate(Bomb,transform.position-Vector3.up,Quaternion.identity);
            // A new wait between 3.2 and 5.1 seconds is picked for each drop.
            BombIntervals = Random.Range(3.2f,5.1f);
            yield return new WaitForSeconds(BombIntervals);
        }
    }
}
