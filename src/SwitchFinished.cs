/*
 * Sets the public RoomSwitched flag when SwitchRoom runs; nothing here clears it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchFinished : MonoBehaviour
{
    public bool RoomSwitched;
    public void SwitchRoom()
    {
        RoomSwitched = true;
    }
}
