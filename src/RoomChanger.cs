/*
 * Runs a room transition when the player enters this trigger. It disables player movement,
 * restarts the fade animation and starts two coroutines at once. One coroutine cross-fades from
 * HomeMusic into the next track. The other waits for SF.RoomSwitched, then moves the player and
 * camera to the configured positions and re-enables movement. A static flag shared by every
 * RoomChanger blocks overlapping transitions, and the outgoing track's playback position is passed
 * to RC so it can resume there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomChanger : MonoBehaviour
{
    public float PlayerXposition;
    public float CameraXposition;
    public float CameraYposition;
    public float PlayerYposition;
    public AudioSource HomeMusic;
    public AudioSource CookieMusic;
    public AudioSource Final;
    public RoomChanger RC;
    public Movement M;
    public GameObject Player;
    public Animator anim;
    public SwitchFinished SF;
    public CookieBoss CB;
    public Cotton C;
    public Bear B;
    public float SaveSongTimer;
    public float LoadSongTimer;

    public GameObject StartComic;

    public bool once = true;
    /// <summary>
    /// Static, so while any one RoomChanger is mid-transition, every other one ignores the player.
    /// </summary>
    private static bool alreadyChanging;
    /// <summary>
    /// Set only when the player enters the trigger, and it picks Final instead of CookieMusic as
    /// the incoming track.
    /// </summary>
    bool allBossesDied;

    void OnTriggerEnter2D(Collider2D collision)
    {
        
        if (once && collision.tag == "Player" && !alreadyChanging)
        {
            // All three boss references must be assigned, or allBossesDied stays false and the
            // comic never shows.
            if (CB != null && B != null && C != null)
            {
                if (CB.died && B.died && C.died && StartComic != null)
                {
                    allBossesDied = true;
                    StartComic.SetActive(true);
                }
            }
            StartCoroutine(SwitchMusic());
            alreadyChanging = true;
            once = false;
            M.enabled = false;
            // Layer -1 with normalized time 0 restarts the fade from its first frame, even if it
            // is already playing.
            anim.Play("FadeBetweenRooms", -1, 0);
            StartCoroutine(MovePlayerToNextRoom());
        }
    }
    IEnumerator SwitchMusic()
    {
        // The incoming track is started and moved to LoadSongTimer once, and then plays on while
        // it fades in.
        bool started = false;
        while(true)
        {
            if (HomeMusic != null)
            {
                if (!allBossesDied)
                {
                    // Volume drops by 0.05 each frame and is clamped to 0..1, so from 1 it reaches
                    // 0 after about 20 frames.
                    HomeMusic.volume -= 0.05f;
                    if (HomeMusic.volume == 0)
                    {
                        // Refreshed on every fade-in frame, so the last value is the stop point
                        // handed to RC.
                        SaveSongTimer = HomeMusic.time;
                        if (!started)
                        {
                            started = true;
                            CookieMusic.Play();
                            CookieMusic.time = LoadSongTimer;
                        }
                        CookieMusic.volume += 0.05f;
                        if (CookieMusic.volume == 1)
                        {
                            // Gives RC this track's position, so RC's own fade starts its incoming
                            // track from there.
                            RC.LoadSongTimer = SaveSongTimer;
                            break;
                        }
                        
                    }
                }
                else
                {
                    HomeMusic.volume -= 0.05f;
                    if (HomeMusic.volume == 0)
                    {
                        SaveSongTimer = HomeMusic.time;
                        if (!started)
                        {
                            started = true;
                            Final.Play();
                            Final.time = LoadSongTimer;
                        }
                        Final.volume += 0.05f;
                        if (Final.volume == 1)
                        {
                            RC.LoadSongTimer = SaveSongTimer;
                            break;
                        }

                    }
                }
            }
            

            yield return null;
        }
        
       
    }

    IEnumerator MovePlayerToNextRoom()
    {
        while (true)
        {
            // Polled once per frame, and cleared so the next transition waits for a new signal.
            if (SF.RoomSwitched)
            {
                SF.RoomSwitched = false;
                Vector3 playerNormalPos = new Vector3(PlayerXposition, PlayerYposition, 0);
                Player.transform.position = playerNormalPos;
                // The camera stays at z -10, in front of the player at z 0.
                Vector3 moveCamera = new Vector3(CameraXposition, CameraYposition, -10);
                Camera.main.transform.position = moveCamera;
                M.enabled = true;
                once = true;
                // Re-arms this trigger and releases the shared lock for all changers.
                alreadyChanging = false;
                break;
            }
            else
            {
                yield return null;
            }

        }
        
    }

}
