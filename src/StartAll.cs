/*
 * Loads the scene at build index 2, replacing the scenes now open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartAll : MonoBehaviour
{
    public void StartG()
    {
        SceneManager.LoadScene(2);
    }
}
