/*
 * Drives the scripts through Program as the host does: each test instance loads a fresh
 * three-building scene, sends text commands with Program.Run and asserts on the wheel, music
 * volumes, parking flag and building menu. The scene list, PlayerPrefs and objects marked kept are
 * static, so they carry over between tests unless a test destroys them.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    NGUI_Steering wheel;

    public GameTests()
    {
        Program.LoadScene(3);
        wheel = Program.wheel;
    }

    static bool Parked()
    {
        return GameObject.Find("Car").GetComponent<MainCarScript>().TempCar.GetComponent<ParkingSpot>().ObjectParked;
    }

    [Fact]
    public void WheelTurnsWithTheDragAndSpringsBack()
    {
        // The press lands 50 above the centre (100,100) and the drag ends 50 to its right, a
        // quarter turn; 270 is what Quaternion.Euler keeps for a z of -90 after wrapping into
        // 0..360.
        Program.Run("press 100 150");
        Program.Run("drag 150 100");
        Assert.Equal(0.18f, wheel.wheelAngleScaledToOne, 3);
        Assert.Equal(270f, wheel.transform.rotation.eulerAngles.z, 3);
        Program.Run("release");
        // At Time.deltaTime 0.02, the asserts expect a partial return after three frames and a
        // full one after six.
        Program.Run("frames 3");
        Assert.Equal(0.1f, wheel.wheelAngleScaledToOne, 3);
        Program.Run("frames 3");
        Assert.Equal(0f, wheel.wheelAngleScaledToOne);
        Assert.Equal(0f, wheel.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void WheelRules()
    {
        Program.Run("press 100 150");
        Program.Run("drag 105 100");
        Assert.Equal(0f, wheel.wheelAngleScaledToOne);
        // With wheelAngleMax lowered below the turn, the scaled angle must cap at 1; reset must
        // bring it to 0, and the rotation to 0 after one frame.
        wheel.wheelAngleMax = 30;
        Program.Run("drag 110 50");
        Assert.Equal(1f, wheel.wheelAngleScaledToOne);
        wheel.reset();
        Assert.Equal(0f, wheel.wheelAngleScaledToOne);
        Program.Run("frames 1");
        Assert.Equal(0f, wheel.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void MusicSwitchesAndIsSilentWhileMuted()
    {
        MenuSongScript song = GameObject.Find("MenuSong").GetComponent<MenuSongScript>();
        Program.Run("music menu");
        Assert.Equal(0.3f, song.MenuSongSoundSource.volume);
        Program.Run("music game");
        Assert.Equal(0f, song.MenuSongSoundSource.volume);
        Assert.Equal(0.3f, song.GameSong2SoundSource.volume);
        // Switching music while muted must leave both sources silent, even after unmuting.
        Program.Run("mute 1");
        Program.Run("music menu");
        Program.Run("mute 0");
        Assert.Equal(0f, song.MenuSongSoundSource.volume);
        Assert.Equal(0f, song.GameSong2SoundSource.volume);
    }

    [Fact]
    public void CurrentLevelsSpotMarksTheCarParked()
    {
        Program.Run("enter HIT1 parking_spot_1_1");
        Assert.True(Parked());
        Program.Run("exit HIT1 parking_spot_1_1");
        Assert.False(Parked());
    }

    [Fact]
    public void ParkingRules()
    {
        // On level 2 a level 1 spot does not count; after RESET, leaving one of two hits must not
        // leave the car parked.
        Program.Run("level 2");
        Program.Run("enter HIT1 parking_spot_1_1");
        Assert.False(Parked());
        Program.Run("enter HIT1 parking_spot_2_1");
        Program.Run("enter HIT2 parking_spot_2_1");
        GameObject.Find("Car").GetComponent<ParkingObjectScript>().RESET();
        Program.Run("exit HIT1 parking_spot_2_1");
        Assert.False(Parked());
    }

    [Fact]
    public void SecondSceneLoadKeepsTheFirstSettingsAndMusicPlayer()
    {
        GameObject settings = GameObject.Find("MENU_SETTINGS");
        GameObject song = GameObject.Find("MenuSong");
        // Objects surviving Unload sit earlier in the scene list than those made by this load, and
        // Find returns the earliest active match; Destroy removes at once, so Find gives null
        // right after.
        Program.Run("load 3");
        Assert.Same(settings, GameObject.Find("MENU_SETTINGS"));
        Assert.Same(song, GameObject.Find("MenuSong"));
        Assert.Equal(1, PlayerPrefs.GetInt("HasGarage"));
        Assert.Equal(0, PlayerPrefs.GetInt("RandomLevels"));
        Object.Destroy(settings);
        Object.Destroy(song);
        Assert.Null(GameObject.Find("MENU_SETTINGS"));
        Assert.Null(GameObject.Find("MenuSong"));
    }

    [Fact]
    public void MenuListsOneRowABuildingAndCloses()
    {
        Program.Run("load 12");
        Program.Run("open");
        Assert.True(Program.saves.Pause);
        Assert.Equal(1, PlayerPrefs.GetInt("PopOpen"));
        // Rows 00 to 11, one per building; row 02 at -300 is index 2 times itemSize 150.
        Assert.Equal("00 01 02 03 04 05 06 07 08 09 10 11", string.Join(" ", Program.menu.SliderPieces.ConvertAll(p => p.name)));
        Assert.Same(GameObject.Find("UIWrap Content").transform, GameObject.Find("02").transform.parent);
        Assert.Equal(-300f, GameObject.Find("02").transform.localPosition.y);
        Program.Run("close");
        Assert.False(Program.saves.Pause);
        Assert.Equal(0, PlayerPrefs.GetInt("PopOpen"));
        Assert.Null(GameObject.Find("00"));
        Program.Run("open");
        // Twelve children again, not twenty-four, shows closing left no rows under the wrap
        // object.
        Assert.Equal(12, GameObject.Find("UIWrap Content").GetComponent<UIWrapContent>().mChildren.Count);
    }
}
