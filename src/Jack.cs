/*
 * Drives an enemy that springs upward every waitTime seconds while on screen and dies after Ink
 * hits use up Health. The wait runs whether or not the enemy is visible, so visibility is
 * rechecked only once per interval. Death sets died, which ends the loop after the current wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jack : MonoBehaviour {
    public int Health = 20;

    public AudioSource Die;
    public AudioSource Spring;
    public Animator anim;
    public SpriteRenderer SR;
    public Sprite s;
    public Rigidbody2D rb;
    public float waitTime = 3f;
    private bool died = false;
    public float forceF;

    private void Start(){
        StartCoroutine(Jump());
    }

	IEnumerator Jump(){
        while(!died){
            if(GetComponent<Renderer>().isVisible){
                Spring.Play();
                rb.AddForce(Vector2.up*forceF);
                anim.Play("JackIdle",-1,0f);
            }
            yield return new WaitForSeconds(waitTime);
        }
    }

    public void Destroy(){
        Destroy(gameObject);
    }

    /// <summary>
    /// Plays the "New State" state and sets the sprite back to s.
    /// </summary>
    public void ReturnToBox(){
        anim.Play("New State",-1,0f);
        SR.sprite = s;
    }
    
    public void OnParticleCollision(GameObject other){
        if(other.tag == "Ink"){
            Health--;
            
            if(Health <= 0 && !died){
                died = true;
                Die.Play();
                anim.Play("JackDeath",-1,0f);
            }
        
        }
    }
}
