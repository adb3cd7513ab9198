/*
 * Drives a boss that, once first on screen, runs between two x limits each frame and stops at each
 * end, pausing three seconds only on every fourth turn. Update starts Attack once.
 * OnParticleCollision lowers Health and sets died, which ends the loop. Every pause ends by
 * playing the attack animation before running resumes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cotton : MonoBehaviour {
    public int Health = 20;
    
    public float waitTime = 0f;
    public Animator anim;
    public GameObject StartComic;
    public bool died = false;
    
    /// <summary>
    /// count tracks how many more turns come before the long pause.
    /// </summary>
    private int count = 4;
    public Rigidbody2D rb;
    public float MinXposition;
    public float MaxXposition;
    
    public float runSpeed;
    private bool Left = true;

    private bool wait = false;
    private bool once = true;
    private bool deathOnce = true;

    public AudioSource Die;

    private void Update(){
        
        if(GetComponent<Renderer>().isVisible && once){
            once = false;
            StartCoroutine(Attack());
        }
        
    }
    
    IEnumerator Attack(){
        while(!died){
            if(!wait){
                if(Left){
                    if(transform.position.x <= MinXposition){
                        // count goes 3, 2, 1 on the first three turns, each with waitTime 0. On
                        // the fourth turn it reaches 0, which sets a 3 second pause and resets
                        // count to 4.
                        count--;
                        Left = false;
                        
                        wait = true;
                        
                        rb.velocity = Vector2.zero;
                        anim.Play("CottonIdle",-1,0f);
                        
                        if(count <= 0){
                            waitTime = 3f;
                            count = 4;
                        }else{
                            // A zero wait still takes one frame. The wait branch subtracts
                            // deltaTime, finds the value at or below 0 and plays the attack
                            // animation.
                            waitTime = 0;
                        }
                        
                    }
                    else{
                        // Only x is set; y keeps its value so gravity still applies.
                        Vector2 move = new Vector2(-runSpeed,rb.velocity.y);
                        rb.velocity = move;
                    }
                }
                else{
                    if(transform.position.x >= MaxXposition){
                        count--;
                        Left = true;
                        wait = true;
                        
                        rb.velocity = Vector2.zero;
                        anim.Play("CottonIdle",-1,0f);
                        
                        if(count <= 0){
                            waitTime = 3f;
                            count = 4;
                        }else{
                            waitTime = 0;
                        }
                        
                    }
                    else{
                        Vector2 move = new Vector2(runSpeed,rb.velocity.y);
                        rb.velocity = move;
                    }
                }
            }
            else{
                // The coroutine yields null on each pass, so this subtracts once per frame.
                waitTime -= Time.deltaTime;
                
                if(waitTime <= 0){
                    
                    waitTime = 3f;
                    wait = false;
                    anim.Play("CottonAttack",-1,0f);
                    
                }
            }
            yield return null;
        }
        // The loop ends with the death, so nothing replaces the death animation, and the boss
        // stands still while it plays.
        rb.velocity = Vector2.zero;
    }
    
    
    
    public void Destroy(){
        StartComic.SetActive(true);
        Destroy(gameObject);
    }
    
    public void OnParticleCollision(GameObject other){
    if(other.tag == "Ink"){
        Health--;

        if(Health <= 0 && deathOnce){
            deathOnce = false;
            // Clearing once keeps Update from starting Attack if the boss dies before it is ever
            // seen.
            once = false;
            died = true;
            Die.Play();
            anim.Play("CottonDeath",-1,0f);
        }
    }
}
}
