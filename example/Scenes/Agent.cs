// The Agent's scenes "MainMenuAgent", "HQ" and "Tutorial", and what every agent level holds.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// The HQ panel and every level's SaveScript are given this same mission name.
    /// </summary>
    private const string AgentMission = "Mission1";
    /// <summary>
    /// All but the last level become a row of open HQ buttons; the last becomes the closed top
    /// button.
    /// </summary>
    private static readonly string[] AgentLevels = { "Labyrinth 1", "Symbols 1", "Symbols 2", "ObjectPlacing 1", "Tiles 1" };

    [Scene("MainMenuAgent")]
    private static void MainMenuAgent()
    {
        // Slot0 is preset as the chosen slot before any slot button is clicked.
        Obj("GAME DATA").AddComponent<GameData>().chosenslot = "Slot0";
        AgentControl agent = Obj("Agent Control").AddComponent<AgentControl>();
        MenuOnClickButton menu = Obj("Menu Control").AddComponent<MenuOnClickButton>();
        GameObject canvas = Ui("Canvas");
        menu.MenuPanel = Ui("Agent Menu", canvas);
        Label("Title", menu.MenuPanel, "Agent");
        Btn("Play", menu.MenuPanel, menu.LoadGame, "Play");
        Btn("Tutorial", menu.MenuPanel, agent.StartTutorial, "Tutorial");
        Btn("Main menu", menu.MenuPanel, menu.GoToMainMenu, "Main menu");
        Btn("Quit", menu.MenuPanel, menu.QuitGame, "Quit");
        menu.LoadPanel = Ui("Slots", canvas);
        // Slot buttons "Slot0" to "Slot3". The name is copied into a variable declared inside the
        // loop, so each lambda captures its own slot instead of the shared loop counter.
        for (int i = 0; i < 4; i++)
        {
            string slot = "Slot" + i;
            Btn(slot, menu.LoadPanel, () => agent.ChooseSlot(slot), "Slot " + i);
        }
        Btn("Cancel", menu.LoadPanel, menu.OnCancel, "Cancel");
    }

    [Scene("HQ")]
    private static void HQ()
    {
        MainCamera(new Vector3(0, 2, -10));
        AgentControl agent = Obj("Agent Control").AddComponent<AgentControl>();
        TeleporterControl panel = Obj("Mission Panel", null, new Vector3(0, 0, 5)).AddComponent<TeleporterControl>();
        panel.MissionName = AgentMission;
        panel.numberOfLevels = AgentLevels.Length;
        // Positions x = i * 2 - 3 give the four open buttons x = -3, -1, 1 and 3.
        for (int i = 0; i < AgentLevels.Length - 1; i++) HqButton(AgentLevels[i], panel, new Vector3(i * 2 - 3, 0, 0), true);
        // The last level sits above the row at (0, 3, 0), starts closed, and is kept as the
        // panel's topButton.
        panel.topButton = HqButton(AgentLevels[AgentLevels.Length - 1], panel, new Vector3(0, 3, 0), false);
        Solid("Exit", null, Color.red, new Vector3(7, 0, 5)).AddComponent<ExitButtonControl>().control = agent;
    }

    private static TeleporterButtonControl HqButton(string level, TeleporterControl panel, Vector3 at, bool open)
    {
        // Open buttons are blue and closed ones grey. Each button keeps its renderer so its colour
        // can change later.
        GameObject g = Solid(level, panel.gameObject, open ? Color.blue : Color.grey, at);
        TeleporterButtonControl button = g.AddComponent<TeleporterButtonControl>();
        button.levelName = level;
        button.objectsRenderer = g.GetComponent<Renderer>();
        button.data = panel;
        button._isActivated = open;
        // Three star children (finished, no mistake, time), all inactive when built.
        button.stars = new[] { "Finished Star", "No Mistake Star", "Time Star" }.Select(s => AgentOff(Obj(s, g))).ToArray();
        return button;
    }

    /// <summary>
    /// Deactivates and returns the same object, so hiding fits inline inside Select and in
    /// assignments.
    /// </summary>
    private static GameObject AgentOff(GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>What every agent level holds: camera, the level's result and save, the scene list, the teleport to HQ.</summary>
    private static RoomFinished AgentLevel(string name)
    {
        // Every level builder calls this first. It makes the shared parts and returns the
        // RoomFinished on the "Level" object, which the builder then hands to its puzzle pieces.
        // The save file is named after the level.
        MainCamera(new Vector3(0, 2, -10));
        GameObject level = Obj("Level");
        level.AddComponent<LevelData>();
        SaveScript save = level.AddComponent<SaveScript>();
        save.missionName = AgentMission;
        save.saveFileName = name;
        level.AddComponent<ListOfAllScenes>();
        Solid("Teleport", null, Color.cyan, new Vector3(9, 0, 5)).AddComponent<TutorialTeleport>();
        return level.AddComponent<RoomFinished>();
    }

    [Scene("Tutorial")]
    private static void AgentTutorial()
    {
        MainCamera(new Vector3(0, 2, -10));
        GameObject canvas = Ui("Canvas");
        // The sign starts hidden and is given only to the first button.
        GameObject sign = AgentOff(Solid("Sign", null, Color.white, new Vector3(-6, 2, 5)));
        TutorialBigRedButton first = Solid("Big Red Button 1", null, Color.red, new Vector3(-6, 0, 5)).AddComponent<TutorialBigRedButton>();
        first.firstButton = true;
        first.sign1 = sign;
        first.door = Solid("Door 1", null, Color.grey, new Vector3(-4, 0, 5));
        // Both symbols share one position and start hidden.
        first.symbols = new[] { "sun", "wave" }.Select(s => AgentOff(AgentSymbol(s, null, new Vector3(-7, 1, 5)))).ToArray();
        TutorialBigRedButton second = Solid("Big Red Button 2", null, Color.red, new Vector3(-2, 0, 5)).AddComponent<TutorialBigRedButton>();
        second.door = Solid("Door 2", null, Color.grey, new Vector3(0, 0, 5));
        TutorialValidator validator = Solid("Validator", null, Color.white, new Vector3(2, 0, 5)).AddComponent<TutorialValidator>();
        // Material caches by name, so "Valid" in ObjectPlacing 1 reuses this asset and its green.
        // A later call's colour is ignored until Register clears the cache.
        validator.valid = Material("Valid", Color.green);
        validator.invalid = Material("Invalid", Color.red);
        validator.BigRedButton = second.gameObject;
        validator.tutorialPart4Texts = Label("Part 4", canvas, "Put the right cube into the validator.").gameObject;
        // Part 4's text is visible from the start; Part 5 starts hidden.
        validator.tutorialPart5 = AgentOff(Label("Part 5", canvas, "Well done, agent. The teleport leads to HQ.").gameObject);
        validator.door = Solid("Door 3", null, Color.grey, new Vector3(4, 0, 5));
        // Two validator lights, at x = 1 and x = 3, one unit up.
        validator.validationObjects = new[] { 1, 3 }.Select(x => Solid("Validator Light", null, Color.white, new Vector3(x, 1, 5)).GetComponent<Renderer>()).ToArray();
        Solid("TrueCube", null, Color.green, new Vector3(1, 0, 2)).AddComponent<DragDrop>();
        Solid("FalseCube", null, Color.red, new Vector3(3, 0, 2)).AddComponent<DragDrop>();
        Solid("Teleport", null, Color.cyan, new Vector3(6, 0, 5)).AddComponent<TutorialTeleport>();
    }

    /// <summary>A wall symbol: a panel showing the placeholder texture of that name.</summary>
    private static GameObject AgentSymbol(string name, GameObject parent, Vector3 at)
    {
        GameObject g = Solid(name, parent, Color.white, at);
        // Solid gives each object its own material, so this texture shows on this panel only.
        // Texture returns one cached asset per name.
        g.GetComponent<Renderer>().sharedMaterial.mainTexture = Texture(name);
        return g;
    }
}
