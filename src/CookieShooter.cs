/*
 * Runs an enemy that restarts its particle shot and shooting animation every ShotRate seconds, and
 * plays the shot sound only when it is on screen. Ink hits lower Health. Death sets died, so Shoot
 * exits after its current wait and stops the particles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CookieShooter : MonoBehaviour {
    public int Health = 3;

    public ParticleSystem PS;
    public AudioSource Shoots;
    public AudioSource Die;
    private bool died = false;
    public Animator anim;
    public float ShotRate;

    private void Start(){
        StartCoroutine(Shoot());
    }
	
	IEnumerator Shoot(){
        while (!died) {
            anim.SetBool("IsShooting", true);
            // The particles fire even when the enemy is off screen; only the sound below depends
            // on visibility.
            PS.Play();
            if (GetComponent<Renderer>().isVisible){
                Shoots.Play();
            }
            yield return new WaitForSeconds(ShotRate);
        }
        PS.Stop();
    }

     public void Destroy(){
        Destroy(gameObject);
    }
	
    public void OnParticleCollision(GameObject other){
        if(other.tag == "Ink"){
            Health--;
            
            // died keeps further hits from replaying the death sound and animation.
            if(Health <= 0 && !died){
                died = true;
                Die.Play();
                anim.Play("CookieShooterDeath",-1,0f);
            }
        
        }
    }
    public void GoToIdle(){
        anim.SetBool("IsShooting",false);
    }
}
