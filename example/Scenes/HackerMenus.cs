// The Hacker's menu scenes: "HackerMenu" (menu, save slots, the player that lives on),
// "HackerMain" (keeps the wing) and "InputSeedWindow" (seed, shop, colour scheme, panels).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>SeedTable's symbols, as the seed window's normal buttons are named.</summary>
    public static readonly string[] SeedSymbols =
    {
        "blue umbrella", "white umbrella", "yellow teapot", "yellow umbrella", "blue teapot",
        "yellow sun", "white sun", "green sun", "green teapot"
    };

    /// <summary>
    /// These four are placed under "Tutorial Symbols"; SeedSymbols go under "Normal Symbols".
    /// </summary>
    private static readonly string[] TutorialSymbols = { "green umbrella", "red teapot", "red umbrella", "red sun" };

    [Scene("HackerMenu")]
    private static void HackerMenu()
    {
        Obj("Player Info").AddComponent<PlayerInfoControl>();
        GameObject control = Obj("Menu Control");
        MenuOnClickButton menu = control.AddComponent<MenuOnClickButton>();
        // LoadTableView lives on the same object as the menu control.
        LoadTableView table = control.AddComponent<LoadTableView>();
        GameObject canvas = Ui("Canvas");
        menu.MenuPanel = Ui("Menu Panel", canvas);
        // UpdateTable is added after LoadGame, so it runs second on each click.
        Btn("Load game", menu.MenuPanel, menu.LoadGame, "Load game").onClick.AddListener(table.UpdateTable);
        Btn("Tutorial", menu.MenuPanel, menu.TutorialLoad, "Tutorial");
        Btn("Main menu", menu.MenuPanel, menu.GoToMainMenu, "Main menu");
        Btn("Quit", menu.MenuPanel, menu.QuitGame, "Quit");
        menu.LoadPanel = Ui("Load Panel", canvas);
        // Four slots. Array index i belongs to "Slot i+1", so index 0 is "Slot 1".
        table.Scores = new Text[4];
        table.SlotUsedOrFree = new Text[4];
        table.buttonsClear = new Button[4];
        table.buttonsSelect = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = Ui("Slot " + (i + 1), menu.LoadPanel);
            table.Scores[i] = Label("Score " + (i + 1), slot);
            table.SlotUsedOrFree[i] = Label("Slot state " + (i + 1), slot);
            // Clear and Select get no listener here; they are only stored in the table's arrays.
            table.buttonsClear[i] = Btn("Clear " + (i + 1), slot, null, "Clear");
            table.buttonsSelect[i] = Btn("Select " + (i + 1), slot, null, "Select");
        }
        Btn("Cancel", menu.LoadPanel, menu.OnCancel, "Cancel");
    }

    [Scene("HackerMain")]
    private static void HackerMainScene()
    {
        // This scene holds only the HackerMain object.
        Obj("Hacker Main").AddComponent<HackerMain>();
    }

    [Scene("InputSeedWindow")]
    private static void InputSeedWindow()
    {
        GameObject control = Obj("Seed Control");
        HackerSeedShowInput seed = control.AddComponent<HackerSeedShowInput>();
        // ListOfAllScenes and SeedTable sit on the same object as the seed script that uses them.
        seed.scriptListOfAllScenes = control.AddComponent<ListOfAllScenes>();
        seed.TableSeedToNumber = control.AddComponent<SeedTable>();
        GameObject canvas = Ui("Canvas");
        // The sharp background is tinted blue in this scene.
        SchemeControl scheme = SchemeBackgrounds(control, canvas, Color.blue);

        seed.NormalLevelSymbols = Ui("Normal Symbols", canvas);
        // Each button is named after its symbol, so "click yellow teapot" reaches it.
        seed.ButtonsNormalLevel = SymbolButtons(seed.NormalLevelSymbols, SeedSymbols);
        seed.TutorialLevelSymbols = Ui("Tutorial Symbols", canvas);
        seed.ButtonsTutorial = SymbolButtons(seed.TutorialLevelSymbols, TutorialSymbols);
        GameObject board = Ui("Board", canvas);
        seed.images = new Image[9];
        // Nine board images with no sprite, which print as "image=none".
        for (int i = 0; i < 9; i++) seed.images[i] = Picture("Board " + (i + 1), board);
        seed.Generate = Btn("Generate", canvas, seed.GenerateWing, "Generate");
        seed.Clear = Btn("Clear", canvas, seed.ClearSeedSelection, "Clear");
        // The wrong-input text is active when the scene is built.
        seed.WrongInputText = Label("Wrong Input", canvas, "Wrong input. Enter one to three different rooms.");
        seed.panelForSeedControl = Ui("Seed Control Panel", canvas);
        Label("Question", seed.panelForSeedControl, "Is this the control symbol?");
        seed.controlSeedSymbolToCheck = Picture("Control Symbol", seed.panelForSeedControl);
        Btn("OK", seed.panelForSeedControl, seed.OnControlSeedOKClick, "OK");
        Btn("Wrong", seed.panelForSeedControl, seed.OnControlSeedWrongClick, "Wrong");

        ViewPlayerInfoInputSeed view = control.AddComponent<ViewPlayerInfoInputSeed>();
        GameObject playerPanel = Ui("Player Panel", canvas);
        view.PlayerNameText = Label("Player Name", playerPanel);
        view.PlayerInfoSavedPoints = Label("Player Score", playerPanel);

        Shopping shop = control.AddComponent<Shopping>();
        shop.ShopButton = Btn("Shop", canvas, shop.OnShopClick, "Shop");
        shop.ShoppingPanel = Ui("Shop Panel", canvas);
        shop.PlayerPointsText = Label("Points", shop.ShoppingPanel);
        shop.AntivirusBuyButton = Btn("Buy antivirus", shop.ShoppingPanel, shop.OnAntivirusBuy, "Antivirus 150");
        shop.boughtIndicationAntivirus = Label("Antivirus State", shop.ShoppingPanel);
        shop.SchemeBuyButton = Btn("Buy scheme", shop.ShoppingPanel, shop.OnSchemeBuy, "Light scheme 200");
        shop.boughtIndicationScheme = Label("Scheme State", shop.ShoppingPanel);
        Btn("Back", shop.ShoppingPanel, shop.OnGoBackShopClick, "Back");
        // The explanation script sits on the antivirus buy button, and hover over that button
        // drives it. Only the antivirus text starts hidden; the scheme text stays active.
        ExplanationPanelsShow explain = shop.AntivirusBuyButton.gameObject.AddComponent<ExplanationPanelsShow>();
        explain.ExplainPanelAntivirus = Label("Antivirus Explanation", shop.ShoppingPanel, "Protects the system from virus attacks.").gameObject;
        explain.ExplainPanelScheme = Label("Scheme Explanation", shop.ShoppingPanel, "Light colour scheme for your screens.").gameObject;
        explain.ExplainPanelAntivirus.SetActive(false);
        Hover(shop.AntivirusBuyButton.gameObject, explain.OnPointerEnter, explain.OnPointerExit);

        scheme.dropdownScheme = Ui("Scheme Dropdown", canvas).AddComponent<Dropdown>();
        // Option 0 is Dark and 1 is Light, so "choose Scheme Dropdown 1" picks Light.
        scheme.dropdownScheme.options.AddRange(new[] { "Dark", "Light" });
        // The new value is ignored; the listener only calls OnDropDownChange.
        scheme.dropdownScheme.onValueChanged.AddListener(value => scheme.OnDropDownChange());

        LevelControlHacker levels = control.AddComponent<LevelControlHacker>();
        levels.LevelButton = Btn("Levels", canvas, levels.ShowLevels, "Levels").gameObject;
        levels.LevelsPanel = Ui("Levels Panel", canvas);
        // Only the symbols that open a room (ListOfAllScenes.RoomsSimple), in the wing's order.
        Label("Level List", levels.LevelsPanel, string.Join("\n", "blue umbrella", "white umbrella", "blue teapot", "yellow umbrella", "yellow sun", "green sun"));
        // "Close" calls OnLevelClick on the levels control.
        Btn("Close levels", levels.LevelsPanel, levels.OnLevelClick, "Close");
        // The controls hint comes last in this scene.
        ControlsHint(control, canvas);
    }

    /// <summary>SchemeControl with the dark backgrounds it switches: a sharp one, a big one and the top line.</summary>
    public static SchemeControl SchemeBackgrounds(GameObject control, GameObject canvas, Color sharpColor)
    {
        // Public so other builders can reuse it. The scheme gets four sprites; Sprite caches by
        // name, so the "Background" image shows the same asset as DarkBackgroundSquaresSharp.
        SchemeControl scheme = control.AddComponent<SchemeControl>();
        scheme.DarkBackgroundSquaresSharp = Sprite("BackgroundSquaresSharp");
        scheme.DarkBackgroundSquaresBig = Sprite("BackgroundSquaresBig");
        scheme.LightBackgroundSquaresSharp = Sprite("BackgroundSquaresSharpLight");
        scheme.LightBackgroundSquaresBig = Sprite("BackgroundSquaresBigLight");
        Image sharp = Picture("Background", canvas, "BackgroundSquaresSharp");
        sharp.color = sharpColor;
        Image topLine = Picture("Top Line", canvas, "TopLine2");
        topLine.color = Color.green;
        // The switched objects, in order: the tinted sharp background, the side background and the
        // green top line.
        scheme.BackgroundsToSwitch = new[] { sharp.gameObject, Picture("Side Background", canvas, "BackgroundSquaresBig").gameObject, topLine.gameObject };
        return scheme;
    }

    /// <summary>The controls hint panel with the button that toggles it.</summary>
    public static void ControlsHint(GameObject control, GameObject canvas)
    {
        ControlsHintPanel hint = control.AddComponent<ControlsHintPanel>();
        // The hint text is active at the start; the "Controls" button calls OnPanelButtonClick.
        hint.panelWithControls = Label("Controls Panel", canvas, "Click a room to open it. Scroll to zoom, right-drag to turn.").gameObject;
        Btn("Controls", canvas, hint.OnPanelButtonClick, "Controls");
    }

    /// <summary>Symbol buttons named and drawn as their symbols, scaling while hovered.</summary>
    public static Button[] SymbolButtons(GameObject parent, string[] names)
    {
        Button[] buttons = new Button[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // The button's name and its sprite name are the same string.
            buttons[i] = Btn(names[i], parent, null, null, names[i]);
            ColorSelectionButtons scale = buttons[i].gameObject.AddComponent<ColorSelectionButtons>();
            // Hover adds one EventTrigger per button, routing pointer enter and exit to that
            // button's own ColorSelectionButtons.
            Hover(buttons[i].gameObject, scale.OnPointerEnter, scale.OnPointerExit);
        }
        return buttons;
    }
}
