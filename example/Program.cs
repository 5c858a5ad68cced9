// Plays the host's part: builds the scenes, plays a frame per input line, prints the scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each input line is one frame, so the scene printed at end of input is the state after the
    /// last line. Each object's line shows its active flag, world position, facing, and one entry
    /// per component as describe formats it.
    /// </summary>
    public static void Main()
    {
        openFirstScene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            playLine(line);
        }
        Console.WriteLine("scene: " + Host.sceneName);
        foreach (var o in Host.scene)
        {
            Console.WriteLine($"{o.name} {(o.activeSelf ? "active" : "hidden")} at {o.transform.position} facing {o.transform.forward}"
                + string.Concat(o.components.Select(describe)));
        }
    }

    /// <summary>
    /// The build actions must be registered before LoadScene, which looks the name up in
    /// Host.scenes and only logs when it is absent. Calling this again reloads MainMenu, which
    /// clears the whole scene first, so the tests use it to start from nothing.
    /// </summary>
    public static void openFirstScene()
    {
        Host.scenes["MainMenu"] = buildMainMenu;
        Host.scenes["Game"] = buildGame;
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// A number is the frame's length, a KeyCode name a key held, any other word an object clicked.
    /// </summary>
    public static void playLine(string line)
    {
        // Without a number in the line the frame lasts 1/60 s. If several numbers appear the last
        // one wins, so "1 W" is a one-second frame with W held.
        var seconds = 1f / 60;
        var keys = new List<KeyCode>();
        var clicks = new List<GameObject>();
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Numbers are tried before key names because Enum.TryParse also accepts numeric text
            // such as "1" as a KeyCode value. Key names match case-sensitively, so "w" falls
            // through to the object lookup.
            if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                seconds = number;
            }
            else if (Enum.TryParse(word, out KeyCode key))
            {
                keys.Add(key);
            }
            else if (GameObject.Find(word) is GameObject clicked)
            {
                clicks.Add(clicked);
            }
            else
            {
                Console.WriteLine("no active object named " + word);
            }
        }
        Host.playFrame(seconds, keys, clicks);
    }

    /// <summary>
    /// Case order matters: a Text always prints its text and colour, and a non-interactable Button
    /// prints as such, whether enabled or not. Other Behaviours show (disabled) when switched off.
    /// </summary>
    static string describe(Component component) => component switch
    {
        Text text => $" Text \"{text.text}\" {text.color}",
        Button button when !button.interactable => " Button(not interactable)",
        Renderer renderer => " Renderer " + renderer.material.name,
        Behaviour behaviour when !behaviour.enabled => $" {component.GetType().Name}(disabled)",
        _ => " " + component.GetType().Name,
    };

    /// <summary>
    /// The HowTo panel starts hidden, and CloseBtn is its child, so CloseBtn can only be found and
    /// clicked after HowToBtn has opened the panel.
    /// </summary>
    static void buildMainMenu()
    {
        var menu = new GameObject("Menu");
        var loader = menu.AddComponent<LoadSceneFromBtn>();
        var howTo = menu.AddComponent<Main_HowToControls>();
        howTo.howTo = panel("HowTo");
        button("PlayBtn", () => loader.sceneLoad("Game"));
        button("HowToBtn", howTo.openHowto);
        button("CloseBtn", howTo.closeHowto, howTo.howTo);
    }

    /// <summary>
    /// Every game script sits on the one Manager object. All links between scripts, buttons, panels
    /// and spawn points are set at the end, once each object exists.
    /// </summary>
    static void buildGame()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera_Controls>();
        camera.AddComponent<CrashGame>();
        var spawnPoint = new GameObject("SpawnPoint");
        spawnPoint.transform.position = new Vector3(0, 0, 10);
        var signSpawnPoint = new GameObject("SignSpawnPoint");
        signSpawnPoint.transform.position = new Vector3(0, 2, 10);
        var goldDisplay = new GameObject("GoldDisplay").AddComponent<Text>();

        var manager = new GameObject("Manager");
        var gold = manager.AddComponent<GoldSystem>();
        var road = manager.AddComponent<PurchaseRoad>();
        var structure = manager.AddComponent<PurchaseStructure>();
        var normal = manager.AddComponent<EnableEverythingNormal>();
        var pause = manager.AddComponent<PauseMenu_Controls>();
        var signs = manager.AddComponent<RandomizeBusStopSigns>();

        var controlsPanel = panel("ControlsPanel");
        var shop = structure.structureShop = panel("StructureShop");
        structure.blocker = panel("Blocker");
        var pauseMenu = pause.pauseMenu = panel("PauseMenu");

        // Prefabs are kept out of the scene, so they get no Start or Update and Find cannot reach
        // them. Only the clones made from them enter the scene.
        var roadPrefab = prefab("Road");
        roadPrefab.AddComponent<MoveRoad>();
        var house = building("House");
        var busStop = building("BusStop");
        var sign = prefab("Sign");
        sign.AddComponent<Renderer>();

        // Each purchase takes its price before spawning: 25 gold for a road, 50 for a house or a
        // bus stop. A bus stop also places a sign.
        var roadBtn = button("RoadBtn", () => { gold.takeGold(25); road.spawnRoad(roadPrefab); });
        var structureBtn = button("StructureBtn", structure.openShop);
        button("HouseBtn", () => { gold.takeGold(50); structure.spawnStructure(house); }, shop);
        button("BusStopBtn", () => { gold.takeGold(50); structure.spawnStructure(busStop); signs.randomSigns(sign); }, shop);
        button("ResumeBtn", pause.closePauseMenu, pauseMenu);
        button("QuitBtn", pause.quitGame, pauseMenu);

        gold.goldDisplay = goldDisplay;
        gold.addRoadBtn = roadBtn.GetComponent<Button>();
        gold.addStructureBtn = structureBtn.GetComponent<Button>();
        // Chained assignments hand several scripts the same object, so a button or panel hidden by
        // one script is hidden for all of them.
        road.spawnPoint = structure.spawnPoint = spawnPoint;
        road.roadBtn = structure.roadBtn = normal.roadBtn = roadBtn;
        road.structureBtn = structure.structureBtn = normal.structureBtn = structureBtn;
        road.controlsPanel = structure.controlsPanel = normal.controlsPanel = controlsPanel;
        pause.mainMenuScene = "MainMenu";
        signs.signs = new[] { "Red", "Green", "Blue" }.Select(name => new Material { name = name }).ToArray();
        signs.signSpawnpoint = signSpawnPoint;
    }

    static GameObject panel(string name)
    {
        var o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    /// <summary>
    /// The parent link only matters for activeInHierarchy. A button under a hidden panel cannot be
    /// found or clicked, while a null parent leaves it at top level.
    /// </summary>
    static GameObject button(string name, Action onClick, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.AddComponent<Button>().onClick = onClick;
        return o;
    }

    /// <summary>
    /// Out of the running scene, as Unity's prefab assets are.
    /// </summary>
    static GameObject prefab(string name)
    {
        var o = new GameObject(name);
        Host.scene.Remove(o);
        return o;
    }

    static GameObject building(string name)
    {
        var o = prefab(name);
        o.AddComponent<MoveRoad>();
        o.AddComponent<DemolishBuilding>();
        return o;
    }
}
