using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves the player to the boss room and plays the second comic part when J is pressed.
/// </summary>
public class ComicEnd : MonoBehaviour
{
    public Animator anim;
    public GameObject Player;
    public float PlayerX;//refering the players x position to respawn
    public float PlayerY;//refering the players y position to respawn

    public float CameraX;//refering the cameras x position to respawn
    public float CameraY;//refering the cameras y position to respawn

    public AudioListener AL;

    private bool ComicEnded = false;
    public string Name; 

    /// <summary>
    /// Sets the flag that lets the next J press start the animation named by Name.
    /// </summary>
    public void comicEnded()
    {
        ComicEnded = true;//for the second half of the comic

    }
    public void BossRoom()
    {
        Player.transform.position = new Vector3(PlayerX, PlayerY, 0);//change the player x and Y point
        // The camera is kept at z -10 so it stays in front of the 2D scene.
        Camera.main.transform.position = new Vector3(CameraX, CameraY, -10);//change the camera x and y point
    }    
   
    private void Update()
    {
        // The flag is cleared at once so holding J plays the animation only one time.
        if (Input.GetKey("j") && ComicEnded)//if the player click the fire button during the second half of comic
        {
            // This turns the listener back on after StartComic turned it off.
            AL.enabled = true;//change back
            ComicEnded = false;
            anim.Play(Name, -1, 0f);//play the animation of the story comic
            
        }
    }

}
