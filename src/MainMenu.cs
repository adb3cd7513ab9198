using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject F;
    public GameObject Credit;
    public GameObject Main;
    public AudioSource Button;
    private void Awake()
    {
        // The true argument makes it full screen at 1024 by 768.
        Screen.SetResolution(1024, 768, true);//in vs code the screen res was messed up so i forced it
    }
    public void StartGame()
    {
        Button.Play();
        F.SetActive(true);//go forward in the main menu and come back
    }

    /// <summary>
    /// Credits and main panels switch in turn, so only one is shown at a time.
    /// </summary>
    public void Credits()
    {
        Credit.SetActive(true);
        Main.SetActive(false);
        //go forward in the main menu and come back
    }
    public void Return()
    {
        Main.SetActive(true);
        Credit.SetActive(false);

    }
    public void Quit()
    {
        Button.Play();
        // The button sound may be cut off, since quitting does not wait for it.
        Application.Quit();
        //quit game button
    }


}
