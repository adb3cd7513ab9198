using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the water gun bar each physics step and allows a shot once it is full.
/// </summary>
public class WaterGunBar : MonoBehaviour
{
    public bool CanShot = false;
    public Image WaterBar;//getting the image for the loading 
    public float waterBarFillRate;


    private void FixedUpdate()//Fixed update is made so it is more compatiable with movemnet and higher frame rates
    {
        if (WaterBar.fillAmount < 1)
        {
            // Adds a fixed amount per physics step; with 0.02 it takes 50 steps, about one second
            // at the default 50 steps per second.
            WaterBar.fillAmount += waterBarFillRate; 
        }
        else
        {
            // CanShot stays true until Abillities fires and sets it to false.
            CanShot = true;
        }
    }
    public void ReturnToIdle()
    {
        this.GetComponent<Animator>().Play("Idle", -1, 0f);
    }
    
}
