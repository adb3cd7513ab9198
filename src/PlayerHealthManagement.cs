using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tracks the player's hearts as an index into Hearts, where 2 means three hearts left and below 0
/// means dead.
/// </summary>
public class PlayerHealthManagement : MonoBehaviour
{
    public Animator[] Hearts;
    public AudioSource Hurt;
    public AudioSource Died;
    public AudioSource GameOver;
    public AudioSource PitFull;

    public GameOver GO;
    public int hearts = 2;
    /// <summary>
    /// once false makes the player ignore damage until DestroyHeart or Respawn sets it back to
    /// true.
    /// </summary>
    public bool once = true;


    public void Update()
    {
        // once keeps the death steps from running on every frame after hearts goes below 0.
        if (hearts < 0 && once)//makes sure that hearts arent below 0 and once is true
        {
            this.GetComponent<Movement>().enabled = false;// makes it so the player cannot move
            this.GetComponent<Abillities>().enabled = false;//makes it so the player cant shoot
            Died.Play();
            once = false;//once is now false
            this.GetComponent<Animator>().SetBool("IsDead", true);//so the dead animation will play
            // GameOvers runs one second later so the death animation and sound can play first.
            Invoke("GameOvers", 1f);
        }
        
    }

    public void ResetHurt()//this is so it will play the hurt animation once
    {
        this.GetComponent<Animator>().SetBool("IsHurt", false);
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Only hits while once is true count, so one hit gives about a second of safety until
        // DestroyHeart runs.
        if (collision.collider.tag == "Enemy" && once)
        {
            if (hearts >= 0)
            {
                Hurt.Play();
                once = false;//once is now false
                this.GetComponent<Animator>().SetBool("IsHurt", true);//Makes the hurt animation play
                Invoke("ResetHurt", 1f);
                // Hearts[hearts] is the rightmost heart still shown; it is hidden one second later
                // in DestroyHeart.
                Hearts[hearts].GetComponent<Animator>().Play("LoseHeart", -1, 0f);//Makes the lose hearts animation play from the hearts animator and with the dictionries  
                Invoke("DestroyHeart", 1f);
                hearts--;// -1 hearts
            }
        }


        else if (collision.collider.tag == "Pit" && once)//same as above but for the pit of boiling water
        {
            // The pit only counts when the player is above its position, that is falling in from
            // the top.
            if (this.transform.position.y>collision.transform.position.y)
            {
                PitFull.Play();
                once = false;//once is now false
       
                // The count is copied because hearts changes inside the loop; from 2 the loop runs
                // three times and leaves hearts at -1.
                int heart = hearts;
                for (int i = -1; i < heart; i++)
                {
                    Hearts[hearts].GetComponent<Animator>().Play("LoseHeart", -1, 0f);//Makes the lose hearts animation play from the hearts animator and with the dictionries  
                    hearts--;// -1 hearts
                    Hearts[hearts + 1].gameObject.SetActive(false);

                }
                
                // once is reset at once here since no DestroyHeart is queued, and Update then sees
                // hearts below 0 and runs the death.
                once = true;
            }
            

        }
       


    }
    
    /// <summary>
    /// Particles tagged Enemy cost one heart with the same steps as an enemy collision.
    /// </summary>
    private void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Enemy" && once && hearts >= 0)
        {
            Hurt.Play();
            once = false;//once is now false
            this.GetComponent<Animator>().SetBool("IsHurt", true);//Makes the hurt animation play
            Invoke("ResetHurt", 1f);
            Hearts[hearts].GetComponent<Animator>().Play("LoseHeart", -1, 0f);//Makes the lose hearts animation play from the hearts animator and with the dictionries  
            Invoke("DestroyHeart", 1f);
            hearts--;// -1 hearts
        }
    }

    public void DestroyHeart()
    {
        // hearts was already decreased, so hearts + 1 is the heart whose lose animation was
        // started.
        Hearts[hearts + 1].gameObject.SetActive(false);//making the gameobject false in the hearts array
        once = true;//once is now true
    }
    public void GameOvers()
    {
        this.GameOver.Play();
        GO.Died();
    }
    
}
