using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Puts the player, camera, hearts and controls back to the start state after a death.
/// </summary>
public class GameOver : MonoBehaviour
{
    public float PlayerX;//refering the players x position to respawn
    public float PlayerY;//refering the players y position to respawn

    public float CameraX;//refering the cameras x position to respawn
    public float CameraY;//refering the cameras y position to respawn

    public PlayerHealthManagement PHM;//refering the script PlayerHealthManagement
    public GameObject player;
    public Sprite s;//getting a sprite obj. and making it a full heart

    public void Died()
    {
        Respawn();//when the player dies he respawns
    }

    //the funtion that makes the player respawn after dead
    public void Respawn()
    {
        // These components are switched off by PlayerHealthManagement when hearts drop below 0, so
        // they must be re-enabled here.
        this.GetComponent<Movement>().enabled = true;//making sure the player is able to move
        this.GetComponent<Abillities>().enabled = true;//making sure the player is able to shot
        player.transform.position = new Vector3(PlayerX, PlayerY, 0);//changing the player position
        // The camera is kept at z -10 so it stays in front of the 2D scene at z 0.
        Camera.main.transform.position = new Vector3(CameraX, CameraY, -10);//changing the camera position
        // With 2 the player again has indices 0 to 2 of Hearts, which is three hits before hearts
        // goes below 0.
        PHM.hearts = 2;//Setting the hearts
        // once false blocks all damage, so it must be cleared or the player could never be hurt
        // again.
        PHM.once = true;//making sure he can be attacked
        // Hearts hidden or left mid animation by the last life are restored to the full sprite and
        // the default state.
        foreach (Animator i in PHM.Hearts)//in all the animators of the hearts
        {
            i.gameObject.GetComponent<SpriteRenderer>().sprite = s;//changes the heart back to full
            i.gameObject.SetActive(true);//makes the heart visable
            i.Play("New State");//makes the animation for the heart
        }
        player.GetComponent<Animator>().SetBool("IsDead", false);// makes the dead animation a bool to false and makes the default animation

    }
}
