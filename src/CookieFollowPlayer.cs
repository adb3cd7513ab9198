/*
 * Turns the particle system PS each physics step so that its forward axis points at the player.
 */
using UnityEngine;

public class CookieFollowPlayer : MonoBehaviour{
    public GameObject player;
    public GameObject PS;
	
	void FixedUpdate () {
        PS.transform.LookAt(player.transform);	
	}
}
