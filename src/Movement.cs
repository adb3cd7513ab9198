using UnityEngine;

/// <summary>
/// Reads the A, D and W keys and moves the player through the Rigidbody2D velocity.
/// </summary>
public class Movement : MonoBehaviour
{

    public Rigidbody2D rb;//this is for both gravety and movement
    public SpriteRenderer SR;//this is get sprite renders options to double check sprites(mostli used for flip)
    public AudioSource JumpSF;//this will be used to get a sound
    public Animator anim;//anim means animator and it has a different dictionaries between the players sprites

    public float MovementSpeed;//how fast the player will move 
    public float JumpForce;//how long and how up the player will jump
    public bool IsTouchingGround;//set the part that it can touch the ground
    private bool JumpPressed;//set in Update when w is pressed, so the next physics step sees the press

    //Update runs every frame, so no press of w is missed between physics steps
    void Update()
    {
        if (Input.GetKeyDown("w"))
        {
            JumpPressed = true;
        }
    }

    //FixedUpdate is use to make sure code is run even if the frame rate is low
    void FixedUpdate()
    {
        // A is checked before D, so holding both moves left.
        if (Input.GetKey("a"))//if the player starts holding A
        {
            anim.SetBool("IsWalking", true);//make the walking animation a bool that is true
            SR.flipX = true;//flip the sprite
            // Only x is replaced and the current y velocity is kept, so walking does not cancel a
            // jump or a fall.
            Vector2 movement = new Vector2(-MovementSpeed, rb.velocity.y);//add the x movement(the speed) and get the y axies(up and down) to -MovementSpeed
            rb.velocity = movement;//make sure the player actully move with the number we get in movement.
        }
        else if (Input.GetKey("d"))// another if statment if the player starts holder D
        {
            anim.SetBool("IsWalking", true);//make the walking animation a bool that is true
            SR.flipX = false;//makes the sprite to normal
            Vector2 movement = new Vector2(MovementSpeed, rb.velocity.y);//add the x movement(the speed) and get the y axies(up and down) to MovementSpeed 
            rb.velocity = movement;//make sure the player actully move with the number we get in movement.
        }
        else if (IsTouchingGround)//but if none of the above are ture make sure the player is touching the ground
        {

            anim.SetBool("IsWalking", false);
                    

        }
            if (JumpPressed && IsTouchingGround)//if the player pressed w and if IsTouchingGround is true
        {
            JumpSF.Play();
            anim.SetBool("IsJumping", true);//makes the jumping animation bool that is now true
            // Cleared at once so a second press cannot add force again before the next ground
            // contact.
            IsTouchingGround = false;//make sure the player is not touching the ground
            // AddForce with the default Force mode scales by the physics step, so JumpForce has to
            // be large for a visible jump.
            rb.AddForce(Vector2.up * JumpForce);//add force to the player (FrogJump) and make sure it points up

        }
        JumpPressed = false;//the press counts for this physics step only, so a press in the air does not jump on landing
        

    }
    /// <summary>
    /// Any new contact with a collider tagged Ground, including a wall side, lets the player jump
    /// again.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)//making sure that the player cannot jump when not touching the ground
    {
        if (collision.collider.tag == "Ground")// need to use the tag ground for it to work
        {
            anim.SetBool("IsJumping", false);//if IsJumping is true set it false
            IsTouchingGround = true;//set the IsTouchingGround is true
        }
    }
}
