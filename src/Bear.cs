/*
 * Drives a boss that, once it is first on screen, runs back and forth between two x limits and
 * pauses at each end. It dies after Ink particle hits use up its health. Update starts the Attack
 * coroutine a single time, guarded by once. Attack and OnParticleCollision share died, which ends
 * the loop, and Health, which can trigger the summon animation during a pause. Summon switches on
 * the two planes, and Destroy shows StartComic before it removes the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bear : MonoBehaviour {
    public int Health = 20;

    public Animator anim;
    public GameObject StartComic;
    public bool died = false;
    public Rigidbody2D rb;
    
    public GameObject Plane;
    public GameObject Plane2;
    public GameObject Player;
    public float ChargeDuration;
    public float MinXposition;
    public float MaxXposition;
    public float TimeBetweenAttack;
    
    public int rnd;
    /// <summary>
    /// once makes sure Attack starts only one time. Death also clears it, so a boss killed before
    /// it is seen never starts moving.
    /// </summary>
    private bool once = true;
    private bool deathOnce = true;
    public float runSpeed;
    private bool CkOnce = true;
    private bool Left = true;

    /// <summary>
    /// While wait is set, the boss is pausing at one end of its run and Attack counts waitTime down
    /// instead of moving it.
    /// </summary>
    private bool wait = false;
    public float waitTime = 3f;

    private bool dash;

    public SpriteRenderer SR;
    public AudioSource Music;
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
                // Left is the current direction. Reaching the limit reverses it, stops the body
                // and begins a pause. At the left end the sprite is flipped so it faces right for
                // the return run.
                if(Left){
                    if(transform.position.x <= MinXposition){
                        Left = false;
                        
                        wait = true;
                        SR.flipX = true;
                        
                        rb.velocity = Vector2.zero;
                        anim.Play("TeddyIdle",-1,0f);
                        
                    }
                    else{
                        // Only x is driven here; y keeps its current value so gravity still acts.
                        Vector2 move = new Vector2(-runSpeed,rb.velocity.y);
                        rb.velocity = move;
                    }
                }
                else{
                    if(transform.position.x >= MaxXposition){
                        Left = true;
                        wait = true;
                        SR.flipX = false;
                        
                        rb.velocity = Vector2.zero;
                        anim.Play("TeddyIdle",-1,0f);
                        
                    }
                    else{
                        Vector2 move = new Vector2(runSpeed,rb.velocity.y);
                        rb.velocity = move;
                    }
                }
            }
            else{
                
                // This is checked only during pauses and only for exactly 13, and CkOnce lets the
                // summon animation play a single time.
                if(Health == 13 && CkOnce){
                    CkOnce = false;
                    anim.Play("TeddySummonPlane",-1,0f);
                }
                
                // The loop subtracts once per frame because the coroutine yields null, so a 3
                // second pause lasts about 3 seconds at any frame rate.
                waitTime -= Time.deltaTime;
                
                if(waitTime <= 0){
                    
                    // Every pause after the first lasts 3 seconds, whatever waitTime started at.
                    waitTime = 3f;
                    wait = false;
                    anim.Play("TeddyRun",-1,0f);
                    
                }
            }
            yield return null;
        }
        // The loop ends with the death, so nothing replaces the death animation, and the boss
        // stands still while it plays.
        rb.velocity = Vector2.zero;
    }
    
    
    
    /// <summary>
    /// StartComic is shown before the boss is removed.
    /// </summary>
    public void Destroy(){
        StartComic.SetActive(true);
        Destroy(gameObject);
    }
    
    public void Summon(){
        Plane.SetActive(true);
        Plane2.SetActive(true);
    }
    
    public void OnParticleCollision(GameObject other){
    if(other.tag == "Ink"){
        Health--;

        if(Health <= 0 && deathOnce){
            deathOnce = false;
            // Clearing once keeps Update from starting Attack if the boss dies before it is ever
            // visible.
            once = false;
            died = true;
            Die.Play();
            anim.Play("TeddyDeath",-1,0f);
        }
    }
}


}
