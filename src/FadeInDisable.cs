/*
 * Deactivates this component's GameObject whenever Disable is called.
 */
using UnityEngine;

public class FadeInDisable : MonoBehaviour
{
    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
