using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stationary enemy that throws bombs leftward at random intervals while it is on screen.
/// </summary>
public class Bella : MonoBehaviour {
    public int Health = 3;

    public GameObject Bomb;
    public float ForceAdded;
    public float MaxInterval;
    public float MinInterval;
    private bool died = false;

    public AudioSource Die;
    public AudioSource Bombs;

    private void Start(){
        StartCoroutine(ThrowBombs());
    }
    
    public void Idle(){
        // An Idle still pending from the last throw does not replace the death animation.
        if(!died){
            GetComponent<Animator>().Play("BalerineIdle",-1,0f);
        }
    }

    IEnumerator ThrowBombs(){

        // The loop checks died only between waits, so a wait already running ends before the loop
        // stops; no bomb is thrown after death.
        while(!died){
            if(GetComponent<Renderer>().isVisible){
                Bombs.Play();
                GetComponent<Animator>().Play("BalerineAttack",-1,0f);
                // Returns to the idle animation one second after each throw.
                Invoke("Idle",1f);
                float Interval = Random.Range(MinInterval,MaxInterval);
                // Random.Range with ints excludes the maximum, so rnd is -1, 0 or 1 and the throw
                // force varies by at most one unit.
                int rnd = Random.Range(-1,2);
                // Spawned one unit to the left so the bomb does not start inside this enemy.
                GameObject created = Instantiate(Bomb,transform.position - Vector3.right,Quaternion.identity);
                created.GetComponent<Rigidbody2D>().AddForce(Vector2.left*(ForceAdded+rnd),ForceMode2D.Impulse);
                yield return new WaitForSeconds(Interval);
            }
            
            // When off screen this yields one frame and checks visibility again.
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
            GetComponent<Animator>().Play("BalerineDeath",-1,0f);
        }
    
    }
}
}
