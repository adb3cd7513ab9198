/*
 * Makes an enemy walk along x toward the player each physics step once it has noticed them. It
 * plays its death animation after Ink hits use up Health. Chase records that the enemy has noticed
 * the player, and died stops all movement logic.
 */
using UnityEngine;

public class FootSoldier : MonoBehaviour {
    public SpriteRenderer SR;
    public GameObject Player;
    public Rigidbody2D rb;
    public Animator anim;

    public AudioSource Moveing;
    public AudioSource Die;

    public float Distance;
    public float StartDistance;
    public float MovementSpeed;
    private bool died;

    public float Health = 2;
    
    private void FixedUpdate(){
        if(!died){
            Distance = Vector3.Distance(Player.transform.position,transform.position);
        
            // && binds tighter than ||, so the test reads as (within StartDistance and within one
            // unit of the player's height) or (already chasing and visible). Once Chase is set,
            // leaving the screen stops the walk, and coming back resumes it.
            if(StartDistance > Distance && 
            (Player.transform.position.y-1 < transform.position.y 
            && Player.transform.position.y+1 > transform.position.y) || Chase 
            && GetComponent<Renderer>().isVisible){
                anim.SetBool("IsWalking",true);
                Chase = true;

                if(Player.transform.position.x < transform.position.x){
                    SR.flipX = false;
                    // The vertical velocity is kept so gravity still acts. The walking sound
                    // starts only if it is not already playing.
                    Vector2 move = new Vector2(-MovementSpeed,rb.velocity.y);
                    if(!Moveing.isPlaying){
                        Moveing.Play();
                    }
                    rb.velocity = move;
                }
                else{
                    SR.flipX = true;
                    
                    Vector2 move = new Vector2(MovementSpeed,rb.velocity.y);
                    if(!Moveing.isPlaying){
                        Moveing.Play();
                    }
                    rb.velocity = move;
                }
            }else{
                anim.SetBool("IsWalking",false);
            }
        }
    }
     public void Destroy(){
        Destroy(gameObject);
    }
    private bool Chase;
    private bool once = true;
	
    public void OnParticleCollision(GameObject other){
        if(other.tag == "Ink"){
            Health--;
            
            if(Health <= 0f && !died){
                died = true;

                Die.Play();
                anim.Play("CookieSnailDie",-1,0f);
            }
        
        }
    }
}
