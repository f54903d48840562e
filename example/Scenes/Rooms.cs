// The hacker's rooms, loaded additively into "WindowManager": each has a root object "Root" with
// its BoxCollider (on while the room is seen from afar) and a manual tagged "Manual".
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The room's root and its manual, closed until the manual button opens it.</summary>
    private static GameObject Room(string manual, out GameObject manualObject)
    {
        // Each room scene is built around this root. Callers hang their room's scripts and objects
        // on the returned root, and all rooms share its BoxCollider and the manual below it.
        GameObject root = Obj("Root");
        root.AddComponent<BoxCollider>();
        // The manual is a UI child of the root. It is handed back through manualObject so that the
        // tutorial rooms can pass it on to their controls.
        manualObject = Ui("Manual", root);
        manualObject.tag = "Manual";
        Picture("Manual Page", manualObject, manual);
        // The ManualControl is added to the manual object itself, and its HideManual is wired to
        // the Close button, so button and handler live on the object they belong to.
        Btn("Close Manual", manualObject, manualObject.AddComponent<ManualControl>().HideManual, "Close");
        // The manual is hidden only after its picture and button are in place, so it is complete
        // but starts inactive. Scripts under it, the ManualControl among them, are not awoken by
        // the scene build while it stays inactive.
        manualObject.SetActive(false);
        return root;
    }

    /// <summary>
    /// This overload serves rooms that keep no reference to their manual; the out value is
    /// discarded.
    /// </summary>
    private static GameObject Room(string manual) { return Room(manual, out _); }

    private static Button[] Buttons(GameObject parent, string[] names)
    {
        // Makes one button per name, in the same order as names, each built from its name with no
        // click handler passed, so callers wire any listeners themselves.
        return Array.ConvertAll(names, n => Btn(n, parent, null, null, n));
    }

    [Scene("Labyrinth 1 Hacker")]
    private static void LabyrinthRoom()
    {
        GameObject root = Room("Labyrinth Manual");
        LabyrinthLoading loading = root.AddComponent<LabyrinthLoading>();
        loading.root = root;
        // The room's canvas is built once and stored as LightsAndCanvas; the panels and labels
        // below hang from it.
        GameObject canvas = loading.LightsAndCanvas = Ui("Labyrinth Canvas", root);
        loading.panelWithColorsSelection = Panel("Colour Panel", canvas, "Click the balls to choose their colours.");
        // Four ball buttons go under the colour panel. All start grey and are handed out in order
        // as button0 to button3.
        Button[] balls = Array.ConvertAll(new[] { "Ball 1", "Ball 2", "Ball 3", "Ball 4" }, n => Btn(n, loading.panelWithColorsSelection));
        foreach (Button ball in balls) ball.image.color = Color.grey;
        loading.button0 = balls[0];
        loading.button1 = balls[1];
        loading.button2 = balls[2];
        loading.button3 = balls[3];
        Btn("Confirm", loading.panelWithColorsSelection, loading.OnConfirmClick, "Confirm");
        loading.InstructionsText = Label("Instructions", canvas, "Tilt the mazes and bring each ball to its goal.").gameObject;
        loading.controlRotationButton = Btn("Rotation Controls", canvas, loading.OnRotaionControlPanelClick, "?");
        loading.controlRotationPanel = Panel("Rotation Panel", canvas, "Arrows up and down or drag with the left button tilt the mazes.");
        loading.panelWithInfo = Panel("Info Panel", canvas, null);
        loading.panelWithColor = Picture("Goal Colour", loading.panelWithInfo).gameObject;
        loading.infoText = Label("Info Text", loading.panelWithInfo);
        Btn("Hide Info", loading.panelWithInfo, loading.HidePanelWithInfo, "OK");

        // Engine.AsPrefab turns these objects into assets, so they leave the scene with their
        // children, and all four labyrinths share this one prefab set.
        GameObject sphere = Engine.AsPrefab(Solid("Sphere", null, Color.white));
        GameObject goal = Engine.AsPrefab(Solid("Goal", null, Color.white));
        // This is added after the goal became an asset, so Engine.Added wakes nothing here; only
        // instances made from the prefab get an awoken SphereCollision.
        goal.AddComponent<SphereCollision>();
        GameObject barrier = Engine.AsPrefab(Solid("Barrier", null, Color.black)), wall = Engine.AsPrefab(Solid("Wall", null, Color.grey));
        GameObject maze = Engine.AsPrefab(Obj("Maze")), unit = Engine.AsPrefab(Obj("Unit"));
        string[] colours = { "Red", "Green", "Blue", "Yellow" };
        GameObject[] labyrinths = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The labyrinths are laid out 12 apart along x. -18 + 12 * i gives -18, -6, 6 and 18,
            // so the row is centred on 0.
            GameObject g = labyrinths[i] = Solid("Labyrinth " + (i + 1), root, Color.grey, new Vector3(-18 + 12 * i, 0, 0));
            // The tag colour comes from colours[i], so labyrinth 1 is tagged Labyrinth Red and
            // labyrinth 4 Labyrinth Yellow.
            g.tag = "Labyrinth " + colours[i];
            ChangeMaterial change = g.AddComponent<ChangeMaterial>();
            // materials[0] is the plain base, and materials[1] to [4] follow the colours array, so
            // the material matching labyrinth i's tag colour is materials[i + 1].
            change.materials = new[] { Material("Labyrinth Base", Color.grey), Material("Red", Color.red), Material("Green", Color.green), Material("Blue", Color.blue), Material("Yellow", Color.yellow) };
            LabyrinthGeneration generation = g.AddComponent<LabyrinthGeneration>();
            generation.labPrefabSphere = sphere;
            generation.labPrefabGoal = goal;
            generation.labPrefabBarrier = barrier;
            generation.labPrefabWall = wall;
            generation.mainPrefabLabyrinth = maze;
            generation.unitPrefab = unit;
            generation.xSize = generation.ySize = 10;
            generation.root = root;
            // This point sits above its own labyrinth, at the same x and one unit higher, e.g. (6,
            // 1, 0) for labyrinth 3.
            generation.transitionOnCube = new Vector3(-18 + 12 * i, 1, 0);
            generation.rotationOnCube = new Vector3(0, 0, 0);
        }
        // Labyrinth1 to Labyrinth4 follow the tag order Red, Green, Blue, Yellow.
        loading.Labyrinth1 = labyrinths[0];
        loading.Labyrinth2 = labyrinths[1];
        loading.Labyrinth3 = labyrinths[2];
        loading.Labyrinth4 = labyrinths[3];
    }

    [Scene("Symbols 1 Hacker")]
    private static void SymbolsTriangles() { SymbolsRoom("tri", "Triangle"); }

    [Scene("Symbols 2 Hacker")]
    private static void SymbolsWaves() { SymbolsRoom("waves", "Wave"); }

    /// <summary>
    /// Both symbol scenes share this body. set is stored as symbolSet, and picture names the manual
    /// and the sprites: Wave gives Wave Manual and the sprites Wave 1 to Wave 10.
    /// </summary>
    private static void SymbolsRoom(string set, string picture)
    {
        GameObject root = Room(picture + " Manual");
        SymbolsInteract symbols = root.AddComponent<SymbolsInteract>();
        symbols.root = root;
        symbols.symbolSet = set;
        symbols.translationTableScript = root.AddComponent<SymbolsTranslationTable>();
        // There are eleven sprites. Indices 0 to 9 hold picture 1 to picture 10, so Triangle 4
        // sits at index 3, and index 10 holds No Symbol.
        symbols.symbolPictures = new Sprite[11];
        for (int i = 0; i < 10; i++) symbols.symbolPictures[i] = Sprite(picture + " " + (i + 1));
        symbols.symbolPictures[10] = Sprite("No Symbol");
        GameObject panel = symbols.mainInputPanel = Ui("Symbol Input", root);
        symbols.downBackgroundPanel = Picture("Panel Background", panel, "BackgroundSquaresBig").gameObject;
        GameObject container = symbols.inputButtonTranslatedSymbolContainer = Ui("Input And Translation", panel);
        symbols.inputLabel = Label("Input Label", container, "Symbol");
        symbols.inputButton = Btn("Input Symbol", container);
        symbols.translationLabel = Label("Translation Label", container, "Translation");
        symbols.translatedImage = Picture("Translation", container).gameObject;
        symbols.symbolsPanel = Ui("Symbols", panel);
        // The ten numbered buttons get no handler here and are not stored; their panel is hidden
        // right after it is built.
        Buttons(symbols.symbolsPanel, new[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" });
        symbols.symbolsPanel.SetActive(false);
        string[] planes = { "Blue Plane", "Red Plane", "Green Plane", "Yellow Plane" };
        Color[] colours = { Color.blue, Color.red, Color.green, Color.yellow };
        // Four planes sit on a 2 by 2 grid 10 apart. x = i % 2 * 10 - 5 and z = i / 2 * 10 - 5 put
        // Blue at (-5, -5), Red at (5, -5), Green at (-5, 5) and Yellow at (5, 5). Each plane's
        // FloorInteract gets the same input panel.
        for (int i = 0; i < 4; i++)
            Solid(planes[i], root, colours[i], new Vector3(i % 2 * 10 - 5, 0, i / 2 * 10 - 5)).AddComponent<FloorInteract>().InputPanel = panel;
    }

    [Scene("Equations 1 Hacker")]
    private static void EquationsRoom()
    {
        GameObject root = Room("Equations Manual");
        MatrixInit matrix = root.AddComponent<MatrixInit>();
        matrix.table = root.AddComponent<EquationTable>();
        MatrixSpecialHighlight highlight = root.AddComponent<MatrixSpecialHighlight>();
        matrix.pictures = new Texture[8];
        for (int i = 0; i < 8; i++) matrix.pictures[i] = Texture("Eq " + i);
        // MatrixInit and MatrixSpecialHighlight share the same header arrays, so each header
        // stored here is seen by both.
        matrix.firstRow = highlight.firstRow = new GameObject[16];
        matrix.firstColumn = highlight.firstColumn = new GameObject[16];
        for (int i = 0; i < 8; i++)
        {
            // Row headers: beside the rows on the left, then again on the right.
            matrix.firstRow[i] = Solid("Left " + (i + 1), root, Color.white, new Vector3(-9, 0, 7 - i));
            // Left headers fill firstRow[0..7] at x = -9, and right ones fill firstRow[8..15] at x
            // = 2. Both sit at z = 7 - i, level with row i.
            matrix.firstRow[i + 8] = Solid("Right " + (i + 1), root, Color.white, new Vector3(2, 0, 7 - i));
            // Column headers in groups of four: above and below columns 1-4, then columns 5-8.
            int group = i / 4 * 8 + i % 4;
            // For i = 5, group is 1 * 8 + 1 = 9, so Top 6 goes to firstColumn[9] and Bottom 6 to
            // [13]. i from 0 to 3 fill slots 0-3 and 4-7, so all 16 slots are filled once. Tops
            // sit at z = 9 and bottoms at z = -2.
            matrix.firstColumn[group] = Solid("Top " + (i + 1), root, Color.white, new Vector3(i - 7, 0, 9));
            matrix.firstColumn[group + 4] = Solid("Bottom " + (i + 1), root, Color.white, new Vector3(i - 7, 0, -2));
        }
        GameObject[][] rows = new GameObject[8][];
        highlight.innerTable = new GameObject[64];
        for (int r = 0; r < 8; r++)
        {
            rows[r] = new GameObject[8];
            for (int c = 0; c < 8; c++)
            {
                // The inner table holds the cells four to a row: columns 1-4 row by row, then columns 5-8.
                GameObject cell = highlight.innerTable[c / 4 * 32 + r * 4 + c % 4] = rows[r][c] = Solid("Cell " + (r + 1) + "-" + (c + 1), root, Color.white, new Vector3(c - 7, 0, 7 - r));
                // Every cell's SimpleMatrixChange points at the one shared highlight component.
                cell.AddComponent<SimpleMatrixChange>().scriptSpecialHighLight = highlight;
            }
        }
        // rows[r][c] keeps plain row and column order, unlike innerTable, and rows are handed out
        // in order as row0 to row7.
        matrix.row0 = rows[0]; matrix.row1 = rows[1]; matrix.row2 = rows[2]; matrix.row3 = rows[3];
        matrix.row4 = rows[4]; matrix.row5 = rows[5]; matrix.row6 = rows[6]; matrix.row7 = rows[7];
        // Two result boards sit below the grid at x = 4 and x = 7, z = -8, in that array order.
        root.AddComponent<BoardUpdate>().resultBoard = new[] { Solid("Board 1", root, Color.white, new Vector3(4, 0, -8)), Solid("Board 2", root, Color.white, new Vector3(7, 0, -8)) };
    }

    [Scene("ObjectPlacing 1 Hacker")]
    private static void ObjectPlacingRoom()
    {
        GameObject root = Room("Object Placing Manual");
        GameObject objects = Obj("Placing Objects", root);
        Color[] colours = { Color.red, Color.green, Color.blue, Color.yellow };
        // The cubes are 3 apart: i * 3 - 4.5 gives -4.5, -1.5, 1.5 and 4.5, centred on x = 0.
        for (int i = 0; i < 4; i++) Solid("Colour Cube " + (i + 1), objects, colours[i], new Vector3(i * 3 - 4.5f, 1, 4));
        // The cubes' parent is the group RoomRotation activates; no object is left disabled.
        Rotating(root, objects, null);
        ShowHint hint = root.AddComponent<ShowHint>();
        hint.root = root;
        hint.CanvasHint = Panel("Placing Hint", Ui("Placing Canvas", root), "Tell the Agent which cube belongs to this room.");
    }

    private static RoomRotation Rotating(GameObject root, GameObject objects, GameObject leaveDisabled)
    {
        // RoomRotation goes on the root, with the group to activate and an optional object to keep
        // disabled, which may be null.
        RoomRotation rotation = root.AddComponent<RoomRotation>();
        rotation.root = root;
        rotation.GameObjectsToActivate = objects;
        rotation.GameObjectToLeaveDisabled = leaveDisabled;
        return rotation;
    }

    [Scene("Tiles 1 Hacker")]
    private static void TilesRoom()
    {
        GameObject root = Room("Tiles Manual");
        TilesGeneration tiles = root.AddComponent<TilesGeneration>();
        tiles.root = root;
        tiles.xSize = tiles.ySize = 4;
        tiles.mainPlanePrefab = Engine.AsPrefab(Obj("Board"));
        tiles.tilePrefab = Engine.AsPrefab(Solid("Tile", null, Color.white));
        // This makes three circuit prefabs, Circle, Line and Corner, in that order. Each has three
        // parts stacked at z -0.1, -0.2 and -0.3. AsPrefab runs after the parts are added, so they
        // leave the scene with their parent.
        tiles.circuitObjects = Array.ConvertAll(new[] { "Circle", "Line", "Corner" }, n =>
        {
            GameObject circuit = Obj(n + " Circuit");
            for (int i = 1; i <= 3; i++) Solid("Part " + i, circuit, Color.white, new Vector3(0, 0, -0.1f * i));
            return Engine.AsPrefab(circuit);
        });
        GameObject canvas = Ui("Tiles Canvas", root);
        tiles.panelWithSymbols = Panel("Symbol Choice", canvas, "Choose the symbol on the Agent's wall.");
        tiles.SelectedSymbolsImage = Picture("Selected Symbol", tiles.panelWithSymbols, "Circle");
        foreach (Button b in Buttons(tiles.panelWithSymbols, new[] { "Circle", "Cross", "Star", "Hexagon" }))
            b.onClick.AddListener(b.gameObject.AddComponent<ChangeSymbolImage>().OnSymbolButtonClick);
        // This runs after the loop above, so the four ChangeSymbolImage components just added all
        // share the one Selected Symbol image.
        foreach (ChangeSymbolImage change in tiles.panelWithSymbols.GetComponentsInChildren<ChangeSymbolImage>()) change.SelectedSymbolsImage = tiles.SelectedSymbolsImage;
        Btn("Confirm", tiles.panelWithSymbols, tiles.OnConfirmSelectionClick, "Confirm");
        tiles.panelWithHint = Panel("Tiles Hint", canvas, "Find the two tiles that differ: their colours are safe.");
        tiles.CubeToHideScene = Solid("Hiding Cube", root, Color.black);
        // Here the canvas is what RoomRotation activates, and the hint panel is the object it
        // leaves disabled.
        Rotating(root, canvas, tiles.panelWithHint);
    }

    [Scene("Tutorial Scene Labyrinth Hacker")]
    private static void TutorialLabyrinthRoom()
    {
        // Uses the out overload because the tutorial control needs the manual object itself.
        GameObject root = Room("Tutorial Labyrinth Manual", out GameObject manual);
        TutorialControlRoom1 control = root.AddComponent<TutorialControlRoom1>();
        control.root = root;
        control.tutorManual = manual;
        GameObject maze = control.Labyrinth = Obj("Tutorial Maze", root, new Vector3(0, 1, 0));
        // Four walls sit at (-4, -4), (4, -4), (-4, 4) and (4, 4) under the maze. The ball at (-3,
        // -3) and the goal at (3, 3) lie in opposite corners inside them.
        for (int i = 0; i < 4; i++) Solid("Maze Wall", maze, Color.grey, new Vector3(i % 2 * 8 - 4, i / 2 * 8 - 4, 0));
        Solid("Tutorial Ball", maze, Color.red, new Vector3(-3, -3, 0));
        Solid("Tutorial Goal", maze, Color.green, new Vector3(3, 3, 0)).AddComponent<TutorialRoom1Goal>();
        GameObject canvas = Ui("Tutorial Labyrinth Canvas", root);
        control.cubePanelRotate = Panel("Rotate Panel", canvas, "Turn the view around with the arrows or a right-button drag, then tilt the maze with the arrows up and down.");
        control.winPanel = Panel("Win Panel", canvas, "Well done, the ball reached its goal.");
        Btn("Hide Win", control.winPanel, control.OnHidePanelClick, "OK");
        control.ControlsHint = Picture("Labyrinth Hint", canvas, "Hint Arrow").gameObject;
    }

    [Scene("Tutorial Scene SimpleRotation Hacker")]
    private static void TutorialRotationRoom()
    {
        GameObject root = Room("Tutorial Rotation Manual", out GameObject manual);
        TutorialControlRoom2 control = root.AddComponent<TutorialControlRoom2>();
        control.root = root;
        control.tutorManual = manual;
        GameObject objects = Obj("Rotation Objects", root);
        control.floor = Solid("Floor", objects, Color.grey);
        Solid("Sign", objects, Color.white, new Vector3(0, 2, 5));
        control.ControlsHint = Picture("Manual Hint", Ui("Tutorial Rotation Canvas", root), "Hint Arrow").gameObject;
        Rotating(root, objects, null);
    }
}
