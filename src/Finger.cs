/*
 * Drives an enemy that, while on screen, moves diagonally toward the player's side and plays its
 * attack animation when close. Charge reads both positions on each pass. attacking stays set from
 * the start of an attack until ReturnToNormal clears it, so the animation does not restart partway
 * through. Ink hits lower Health, and death sets died to end the loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Finger : MonoBehaviour{
    public int Health = 1;

    public GameObject Player;
    public Rigidbody2D rb;

    public AudioSource Die;
    public Animator anim;
    public SpriteRenderer SR;

    public float Speed;
    public float DistanceToAttack;

    public bool attacking;
    private bool died = false;
    
    private void Start() {
        StartCoroutine(Charge());
    }

    public void ReturnToNormal(){
        attacking = false;
        anim.Play("Fingeridle");
    }

    IEnumerator Charge(){

        while(!died){
            float Distance = Vector2.Distance(transform.position, Player.transform.position);
            if(GetComponent<Renderer>().isVisible){
                // The attack starts only when the 2D distance is below DistanceToAttack and no
                // attack is already running.
                if(Distance < DistanceToAttack && !attacking){
                    attacking = true;
                    anim.Play("FingerAttack",-1,0f);
                }

                // Each axis gets the full Speed, so the motion is at 45 degrees with magnitude
                // Speed times √2; for example, Speed 2 gives about 2.83. When the y values are
                // equal, the downward case is taken. When the x values are equal, neither branch
                // runs and the velocity stays as it was.
                if(Player.transform.position.x < transform.position.x){
                    SR.flipX = false;
                    if(Player.transform.position.y > transform.position.y){
                        Vector2 Charge = new Vector2(-Speed,Speed);
                        rb.velocity = Charge;
                    }else{
                        Vector2 Charge = new Vector2(-Speed,-Speed);
                        rb.velocity = Charge;
                    }
                }else if(Player.transform.position.x > transform.position.x){
                    SR.flipX = true;
                    if(Player.transform.position.y > transform.position.y){
                        Vector2 Charge = new Vector2(Speed,Speed);
                        rb.velocity = Charge;
                    }else{
                        Vector2 Charge = new Vector2(Speed,-Speed);
                        rb.velocity = Charge;
                    }
                }
                // Together with the yield below, a visible pass takes two frames.
                yield return null;
            }
            yield return null;
        }
    }

    public void Destroy(){
        Destroy(gameObject);
    }

    public void OnParticleCollision(GameObject other){
        if(other.tag == "Ink"){
            Health--;

            if(Health <= 0 && !died){
                died = true;
                Die.Play();
                anim.Play("FingerDeath",-1,0f);
            }
        
        }
    }
}
