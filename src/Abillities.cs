using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fires while J is held, but only when the water gun bar reports CanShot, so one shot is spent per
/// full bar.
/// </summary>
public class Abillities : MonoBehaviour
{

    public ParticleSystem GunWater;//refering the water particle on the ink gun
    public ParticleSystem LeftGunWater;//refering the water particle on the ink gun
    public Animator anim;//refering the animator
    public AudioSource InkGunFire;
    public WaterGunBar WGB;//calling the water gun bar script

    // Update is called once per frame
    void FixedUpdate()
    {
        if (Input.GetKey("j"))//for the fire button
        {
            // CanShot is set back to true only by WaterGunBar once fillAmount reaches 1, so
            // emptying the bar here also starts the recharge.
            if (WGB.CanShot)      
            {
                        InkGunFire.Play();
                // flipX is true when the player faces left (Movement sets it on A), so the
                // left-side particle system is used.
                if (this.GetComponent<SpriteRenderer>().flipX)//checking if the player is flip or not
                    {
                        // Restarting at normalized time 0 replays the shot animation even if it is
                        // already playing.
                        anim.Play("Shot", -1, 0f);//making sure the animation is played over and over again
                        WGB.WaterBar.fillAmount = 0f;//removing the water bar
                        WGB.CanShot = false;//making sure the player cannot spam the button
                        LeftGunWater.Play();//Playing the particle effect
                    }
                else if (!this.GetComponent<SpriteRenderer>().flipX)//checking if the player is flip or not
                    {
                        anim.Play("Shot", -1, 0f);//making sure the animation is played over and over again
                        WGB.WaterBar.fillAmount = 0f;//removing the water bar
                        WGB.CanShot = false;//making sure the player cannot spam the button
                        GunWater.Play();//Playing the particle effect
                    }
                

            }
                
                
        }
        
    }
}
