/*
 * Tests for the menus, comics, room doorways and final choice. They send the messages that buttons
 * and animation events would send, and read scene loads from SceneManager, which here only records
 * the index. Quits checks that an object's Quit raises Application.quitting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void MainMenuPanelsScenesAndQuit()
    {
        // The screen is expected to be 1024 × 768 and full screen at load.
        Assert.Equal((1024, 768, true), (Screen.width, Screen.height, Screen.fullScreen));
        MainMenu menu = Get<MainMenu>("Menu");
        // StartGame shows panel F with the button sound. Credits and Return swap the Main and
        // Credit panels.
        Find("Menu").SendMessage("StartGame");
        Assert.True(menu.F.activeSelf);
        Assert.True(menu.Button.isPlaying);

        Find("Menu").SendMessage("Credits");
        Assert.True(menu.Credit.activeSelf);
        Assert.False(menu.Main.activeSelf);
        Find("Menu").SendMessage("Return");
        Assert.True(menu.Main.activeSelf);
        Assert.False(menu.Credit.activeSelf);

        // The two StartG buttons load build indices 1 and 2.
        Find("StartGame").SendMessage("StartG");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Find("StartAll").SendMessage("StartG");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Quits("Menu"));
    }

    [Fact]
    public void ComicsSilenceTheSceneUntilJAfterTheirEnd()
    {
        AudioListener listener = Get<AudioListener>("Main Camera");
        // ComicStarter is switched on by hand here. LoadComic mutes the listener, shows Comic and
        // hides the starter.
        Find("ComicStarter").SetActive(true);
        Find("ComicStarter").SendMessage("LoadComic");
        Assert.False(listener.enabled);
        Assert.True(Find("Comic").activeSelf);
        Assert.False(Find("ComicStarter").activeSelf);

        // Before the comic ends, "j" plays nothing.
        Engine.Press("j");
        Engine.Run(1);
        Assert.Null(Get<Animator>("Comic").state);
        // After comicEnded, the still-held "j" plays ComicPart2 and turns the listener back on.
        // Switched off again, it stays off, so the listener comes back on only that once.
        Find("Comic").SendMessage("comicEnded");
        Engine.Run(1);
        Assert.Equal("ComicPart2", Get<Animator>("Comic").state);
        Assert.True(listener.enabled);
        listener.enabled = false;
        Engine.Run(1);
        Assert.False(listener.enabled);

        // BossRoom moves the player to x 40 and the camera with it.
        Find("Comic").SendMessage("BossRoom");
        Assert.Equal(new Vector3(40, 0, 0), Find("Player").transform.position);
        Assert.Equal(new Vector3(40, 0, -10), Find("Main Camera").transform.position);
    }

    [Fact]
    public void DoorwaysFadeMusicAndMovePlayerAfterTheSwitch()
    {
        Collider2D player = Get<Collider2D>("Player");
        // Entering a door disables movement and starts the fade.
        Find("DoorToBosses").SendMessage("OnTriggerEnter2D", player);
        Assert.False(Get<Movement>("Player").enabled);
        Assert.Equal("FadeBetweenRooms", Get<Animator>("Fade").state);
        Engine.Run(30);
        // After 60 frames, home music is at 0 and boss music at 1. The time set halfway is still
        // 1, so the rest of the fade does not set it back.
        Get<AudioSource>("BossMusic").time = 1;
        Engine.Run(30);
        Assert.Equal(0, Get<AudioSource>("HomeMusic").volume);
        Assert.Equal(1, Get<AudioSource>("BossMusic").volume);
        Assert.True(Get<AudioSource>("BossMusic").isPlaying);
        Assert.Equal(1, Get<AudioSource>("BossMusic").time);
        // The player stays put until the Fade sends SwitchRoom.
        Assert.Equal(0, Find("Player").transform.position.x);
        Find("DoorHome").SendMessage("OnTriggerEnter2D", player);
        Assert.True(Get<RoomChanger>("DoorHome").once);

        Find("Fade").SendMessage("SwitchRoom");
        Engine.Run(1);
        // SwitchRoom, after one frame, puts the player at (40, 0, 0) and the camera at (40, 0,
        // -10), and gives back movement.
        Assert.Equal(new Vector3(40, 0, 0), Find("Player").transform.position);
        Assert.Equal(new Vector3(40, 0, -10), Find("Main Camera").transform.position);
        Assert.True(Get<Movement>("Player").enabled);

        // With all three bosses marked dead, DoorHome shows EndComic and fades to FinalMusic,
        // silencing boss and home music. The next SwitchRoom returns the player to x 0.
        Get<CookieBoss>("CookieBoss").died = true;
        Get<Cotton>("Cotton").died = true;
        Get<Bear>("Bear").died = true;
        Find("DoorHome").SendMessage("OnTriggerEnter2D", player);
        Assert.True(Find("EndComic").activeSelf);
        Engine.Run(30);
        Get<AudioSource>("FinalMusic").time = 1;
        Engine.Run(30);
        Assert.Equal(0, Get<AudioSource>("BossMusic").volume);
        Assert.Equal(1, Get<AudioSource>("FinalMusic").volume);
        Assert.Equal(1, Get<AudioSource>("FinalMusic").time);
        Assert.Equal(0, Get<AudioSource>("HomeMusic").volume);
        Find("Fade").SendMessage("SwitchRoom");
        Engine.Run(1);
        Assert.Equal(0, Find("Player").transform.position.x);

        // Disable hides the Fade object.
        Find("Fade").SendMessage("Disable");
        Assert.False(Find("Fade").activeSelf);
    }

    [Fact]
    public void FinalChoiceShowsTheEndingOrQuits()
    {
        // ChoseMemory shows Memories with Family hidden. ChoseFamiliy shows Family, and Final's
        // Quit raises Application.quitting.
        Find("Final").SendMessage("ChoseMemory");
        Assert.True(Find("Memories").activeSelf);
        Assert.False(Find("Family").activeSelf);
        Find("Final").SendMessage("ChoseFamiliy");
        Assert.True(Find("Family").activeSelf);
        Assert.True(Quits("Final"));
    }
}
