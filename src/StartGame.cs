/*
 * Loads the scene at build index 1, replacing the scenes now open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public void StartG()
    {
        SceneManager.LoadScene(1);
    }
}
