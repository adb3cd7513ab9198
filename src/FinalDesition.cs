using UnityEngine;

/// <summary>
/// Handlers for the final choice, each showing the object for one ending.
/// </summary>
public class FinalDesition : MonoBehaviour
{
    public GameObject Familiy;
    public GameObject memories;
    public void Quit()//quit game button
    {
        // Application.Quit has no effect in the editor or on some platforms.
        Application.Quit();
    }

    public void ChoseMemory()//if the player chooses memories
    {
        memories.SetActive(true);
    }
    public void ChoseFamiliy()//if the player chooses family
    {
        Familiy.SetActive(true);
    }
    


}
