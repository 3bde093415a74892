// The start: plays Unity's part for the real scripts (loads the scene, runs frames, hands on the player's input).
using UnityEngine;
using System;

public static class Program
{
    /// <summary>
    /// Set on each LoadScene, so Run and Main always reach the wheel, menu and score object of the
    /// newest scene.
    /// </summary>
    public static NGUI_Steering wheel;
    public static OpenBuildingSlider menu;
    public static Save_score saves;

    /// <summary>
    /// Unload drops every object not marked kept, then the objects the scripts look up by name are
    /// made and wired, and one Frame runs their Awake, Start and first Update.
    /// </summary>
    public static void LoadScene(int buildings)
    {
        Engine.Unload();
        MenuSettings settings = new GameObject("MENU_SETTINGS").AddComponent<MenuSettings>();
        settings.HasGarage = settings.StartLevelFirst = true;
        new GameObject("MenuSong").AddComponent<MenuSongScript>();
        GameObject hud = new GameObject("UI Root");
        hud.AddComponent<HUD_CameraScript>();
        saves = new GameObject("Save_score").AddComponent<Save_score>();
        saves.current_lvl = 1;
        GameObject car = new GameObject("Car");
        AreaManager area = car.AddComponent<AreaManager>();
        // One empty object per building, so the number given to load sets the list size.
        for (int i = 0; i < buildings; i++) { area.Family_1_Buildings.Add(new GameObject("Building " + i)); }
        GameObject tempCar = new GameObject("TempCar");
        tempCar.AddComponent<ParkingSpot>();
        car.AddComponent<MainCarScript>().TempCar = tempCar;
        car.AddComponent<ParkingObjectScript>().saves = saves;
        GameObject steering = new GameObject("Steering Wheel");
        // UIWidget.worldCenter and Camera.WorldToScreenPoint both pass positions through, so the
        // wheel's centre is screen point (100,100), which press and drag coordinates are measured
        // against.
        steering.transform.localPosition = new Vector3(100, 100, 0);
        steering.AddComponent<UIWidget>();
        wheel = steering.AddComponent<NGUI_Steering>();
        wheel.camera = hud.AddComponent<Camera>();
        GameObject panel = new GameObject("Scroll View");
        panel.AddComponent<UIPanel>();
        GameObject wrap = new GameObject("UIWrap Content");
        wrap.transform.parent = panel.transform;
        // Rows laid out at -i*itemSize put row index 2 at y -300.
        wrap.AddComponent<UIWrapContent>().itemSize = 150;
        menu = new GameObject("Building Menu").AddComponent<OpenBuildingSlider>();
        menu.saves = saves;
        Engine.Frame();
    }

    public static void Run(string command)
    {
        // The first word picks the command; an unknown one falls through and does nothing.
        string[] words = command.Split(' ');
        switch (words[0])
        {
            // Point moves the mouse and runs a frame before OnPress, so scripts see the new
            // position when pressed.
            case "press": Point(words); wheel.gameObject.SendMessage("OnPress", true); break;
            case "drag": wheel.gameObject.SendMessage("OnDrag", Point(words)); break;
            case "release": wheel.gameObject.SendMessage("OnPress", false); break;
            case "frames": for (int i = int.Parse(words[1]); i > 0; i--) { Engine.Frame(); } break;
            case "open": menu.OpenMenu(); break;
            case "close": menu.CloseMenu(); break;
            // Any argument other than game picks the menu music.
            case "music": GameObject.Find("MenuSong").SendMessage(words[1] == "game" ? "SwitchToGameMusic" : "SwitchToMenuMusic", null); break;
            case "mute": PlayerPrefs.SetInt("MuteMusic", int.Parse(words[1])); break;
            case "level": saves.current_lvl = int.Parse(words[1]); break;
            case "enter":
            case "exit":
                // The hit is named by words[1] and parented to a new object named by words[2];
                // both stay in the scene until the next load.
                GameObject hit = new GameObject(words[1]);
                hit.transform.parent = new GameObject(words[2]).transform;
                GameObject.Find("Car").SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", hit.AddComponent<Collider>());
                Engine.Frame();
                break;
            case "load": LoadScene(int.Parse(words[1])); break;
        }
    }

    /// <summary>
    /// Returns how far the mouse moved, e.g. (100,150) to (150,100) gives (50,-50); the frame
    /// between lets HUD_CameraScript store the new position in Tend first.
    /// </summary>
    static Vector2 Point(string[] words)
    {
        Vector3 from = Input.mousePosition;
        Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
        Engine.Frame();
        return new Vector2(Input.mousePosition.x - from.x, Input.mousePosition.y - from.y);
    }

    /// <summary>
    /// Loads three buildings, then runs one command per input line until end of input, printing
    /// wheel, music, menu and parking state after each.
    /// </summary>
    static void Main()
    {
        LoadScene(3);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            MenuSongScript song = GameObject.Find("MenuSong").GetComponent<MenuSongScript>();
            Console.WriteLine("wheel " + wheel.transform.rotation.eulerAngles.z + " steer " + wheel.wheelAngleScaledToOne
                + " | music " + song.MenuSongSoundSource.volume + "/" + song.GameSong2SoundSource.volume
                + " | menu " + (menu.gameObject.activeSelf ? "open" : "closed") + " pause " + saves.Pause
                + " PopOpen " + PlayerPrefs.GetInt("PopOpen") + " rows " + string.Join(" ", menu.SliderPieces.ConvertAll(p => p.name))
                + " | parked " + GameObject.Find("Car").GetComponent<MainCarScript>().TempCar.GetComponent<ParkingSpot>().ObjectParked);
        }
    }
}
