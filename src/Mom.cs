using System.Collections;
using UnityEngine;

/// <summary>
/// The boss throws hearts at random intervals while on screen and plays its death once Health
/// reaches 0.
/// </summary>
public class Mom : MonoBehaviour
{
	
	public Animator anim;//refering the animator
	public GameObject Heart;//refering the heart
	public GameObject StartComic;//refering the start comic game obj.

	public float MinTimeBetweenAttacks;//the min time between attac
	public float MaxTimeBetweenAttacks;//the max time between attack
	public float TimeBetweenAttack = 0f;//the time between attack stating at 0
	public float ForceAdded;//how much force is added to the heart

	public int rnd;
	public int Health = 20;//the health of the mom
	public bool died = false;//the check if the mom died or not
	private bool once = true;
	public AudioSource Die;//checking for the audiosource in die

	void Start()//in the start of the game
	{
		StartCoroutine(Attack());//start the method attack
	}
	 IEnumerator Attack()//the method attack which is on a time fram
		{
		while (!died)//until mom dies
		{
			// isVisible is true while any camera renders it, so nothing is thrown while the boss
			// is off screen.
			if (GetComponent<Renderer>().isVisible)//and if mom is visible then it will start
			{
				
				anim.Play("MomThrow", -1, 0f);//playing the mom throw animation
				
					// The int overload of Random.Range excludes the upper bound, so rnd is -1, 0
					// or 1.
					int rnd = Random.Range(-1, 2);//add a random number to how fast he throws
					// The heart spawns one unit to the left so it does not start inside the boss.
					GameObject obj = Instantiate(Heart, transform.position - Vector3.right, Quaternion.identity);//makeing the heart more randomly goes to the left after a random speed
					// With ForceAdded 5 the throw is -4, -5 or -6 in x and 3 up, as a single
					// impulse.
					Vector2 force = new Vector2(-1f * (ForceAdded + rnd), 3f);//adding the force to the heart

				obj.GetComponent<Rigidbody2D>().AddForce(force, ForceMode2D.Impulse);//and finaly added the force
			}
			// The wait is picked again after every loop pass, including passes where the boss was
			// off screen.
			TimeBetweenAttack = Random.Range(MinTimeBetweenAttacks, MaxTimeBetweenAttacks);//TimeBetweenAttack is now rando
			yield return new WaitForSeconds(TimeBetweenAttack);//stop the method attack for a random time
		}
		}

	/// <summary>
	/// Shows the comic starter and then removes the boss, which also stops the Attack coroutine.
	/// </summary>
	public void Destroy()
	{
		StartComic.SetActive(true);
		Destroy(this.gameObject);
	}


	public void OnParticleCollision(GameObject other)
    {
		if (other.tag == "Ink")// if collided with the ink then it will do some
        {
				// Health keeps dropping after death, but once keeps the death sound and animation
				// from playing again.
				Health--;//reduce moms health by -1
			if (Health <= 0 && once)
			{
				once = false;//once is now false
				died = true;//made the bool died if mom died to true
				Die.Play();
				anim.Play("MomDeath", -1, 0f);//made the mom play the nessery animation and reset to the begginging

			}
			}
        }

    public void ResetBool()
    {
		anim.Play("MomIdle", -1, 0f);//reseting it back
	}
}
