/*
 * Runs a boss that, while visible, throws either three chocolate projectiles or one cherry at
 * random intervals until Ink particle hits use up its health. Start launches Attack once.
 * OnParticleCollision sets died, which ends the loop after the current wait. The animator flag set
 * on each throw stays on until ResetBool clears both flags. Destroy shows StartComic before
 * removing the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CookieBoss : MonoBehaviour {
    public int Health = 20;

    public Animator anim;
    public GameObject StartComic;
    public bool died = false;
    private bool once = true;


    public GameObject choco;
    public GameObject Cherry;
    public float MinTimeBetweenAttacks;
    public float MaxTimeBetweenAttacks;
    public float TimeBetweenAttack;
    public int rnd;
    public AudioSource ThrowCherry;
    public AudioSource ThrowChoco;
    public AudioSource Die;

    
    private void Start(){
        StartCoroutine(Attack());
    }

    IEnumerator Attack(){
        while(!died){
            if(GetComponent<Renderer>().isVisible){
                // Integer Random.Range excludes its upper bound, so rnd is 0 or 1 with even odds.
                rnd = Random.Range(0,2);
                
                if(rnd == 0){
                    ThrowChoco.Play();
                    // Subtracting Vector3.down gives a point one unit up, so the three copies sit
                    // one unit above the boss, one unit below it and one at its position.
                    Instantiate(choco,transform.position - Vector3.down,Quaternion.identity);
                    Instantiate(choco,transform.position + Vector3.down,Quaternion.identity);
                    Instantiate(choco,transform.position,Quaternion.identity);
                    anim.SetBool("ChocoAttack",true);
                }else if(rnd == 1){
                    ThrowCherry.Play();
                    
                    Instantiate(Cherry,transform.position,Quaternion.identity);
                    anim.SetBool("CherryAttack",true);
                }

                // The random wait follows only a throw. When the boss is off screen, the loop
                // yields a single frame and checks again.
                TimeBetweenAttack = Random.Range(MinTimeBetweenAttacks,MaxTimeBetweenAttacks);
                yield return new WaitForSeconds(TimeBetweenAttack);
            }
            yield return null;
        }
    }
    
    public void Destroy(){
        StartComic.SetActive(true);
        Destroy(gameObject);
    }
    
    public void OnParticleCollision(GameObject other){
    if(other.tag == "Ink"){
        Health--;

        if(Health <= 0 && once){
            once = false;
            died = true;
            Die.Play();
            anim.Play("CookieManDied",-1,0f);
        }
    
    }
}

public void ResetBool(){
    anim.SetBool("ChocoAttack",false);
    anim.SetBool("CherryAttack",false);
}


}
