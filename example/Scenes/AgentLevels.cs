// The Agent's levels "Labyrinth 1", "Symbols 1", "Symbols 2", "ObjectPlacing 1" and "Tiles 1".
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Index 0 to 3 means yellow, blue, green, red, the same order used for logic.yellow … red and
    /// the Active cubes.
    /// </summary>
    private static readonly string[] BoardColours = { "Yellow", "Blue", "Green", "Red" };

    [Scene("Labyrinth 1")]
    private static void Labyrinth1()
    {
        RoomFinished finish = AgentLevel("Labyrinth 1");
        GameObject maze = Obj("Labyrinth", null, new Vector3(0, 0, 5));
        // RotateLabyrinth is on the maze root, and the walls sit under it as the group the button
        // receives.
        maze.AddComponent<RotateLabyrinth>();
        GameObject walls = Obj("Walls", maze);
        Solid("North Wall", walls, Color.grey, new Vector3(0, 0, 3));
        Solid("East Wall", walls, Color.grey, new Vector3(3, 0, 1));
        LabyrinthController button = Solid("Labyrinth Button", null, Color.red, new Vector3(-5, 0, 5)).AddComponent<LabyrinthController>();
        button.labyrinthWalls = walls;
        button.finish = finish;
    }

    [Scene("Symbols 1")]
    private static void Symbols1() { AgentSymbols("Symbols 1", "triangles"); }

    [Scene("Symbols 2")]
    private static void Symbols2() { AgentSymbols("Symbols 2", "waves"); }

    /// <summary>Four boards with their arrows, four cubes each showing one of its four symbol sides.</summary>
    private static void AgentSymbols(string name, string pack)
    {
        RoomFinished finish = AgentLevel(name);
        SymbolsLogic logic = Obj("Boards", null, new Vector3(0, 0, 5)).AddComponent<SymbolsLogic>();
        // Textures "1" to "10". Texture caches by name, so these are the same assets the cube
        // sides show.
        logic.Textures = Enumerable.Range(1, 10).Select(i => Texture(i.ToString())).ToArray();
        logic.translationTableScript = Obj("Translation Table").AddComponent<SymbolsTranslationTable>();
        logic.symbolsPack = pack;
        logic.finish = finish;
        logic.allCubes = Obj("Cubes", null, new Vector3(0, 3, 5));
        GameObject[] boards = new GameObject[4], cubes = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // x = i * 3 - 4.5 gives boards at -4.5, -1.5, 1.5 and 4.5.
            Vector3 at = new Vector3(i * 3 - 4.5f, 0, 0);
            boards[i] = Solid(BoardColours[i] + " Board", logic.gameObject, Color.white, at);
            boards[i].AddComponent<InputBoardScript>().InputBoardSignArrayScript = logic;
            // Each board gets arrows one unit to its left and right; only the right arrow sets
            // isRight.
            Solid("Left", boards[i], Color.grey, Vector3.left).AddComponent<ArrowsControl>();
            Solid("Right", boards[i], Color.grey, Vector3.right).AddComponent<ArrowsControl>().isRight = true;
            // The cube sits under Cubes, three units up, at the same local x as its board.
            SymbolActivation cube = Obj(BoardColours[i] + " Cube", logic.allCubes, at).AddComponent<SymbolActivation>();
            cube.symbolsCubes = Enumerable.Range(0, 4).Select(k => AgentOff(Obj("Side " + (k + 1), cube.gameObject))).ToArray();
            // Side k of cube i shows texture (i * 4 + k) % 10 + 1: yellow 1–4, blue 5–8, green 9,
            // 10, 1, 2, red 3–6.
            for (int k = 0; k < 4; k++) AgentSymbol(((i * 4 + k) % 10 + 1).ToString(), cube.symbolsCubes[k], Vector3.zero);
            cubes[i] = cube.gameObject;
        }
        logic.yellow = boards[0];
        logic.blue = boards[1];
        logic.green = boards[2];
        logic.red = boards[3];
        logic.ActiveYellow = cubes[0];
        logic.ActiveBlue = cubes[1];
        logic.ActiveGreen = cubes[2];
        logic.ActiveRed = cubes[3];
    }

    [Scene("ObjectPlacing 1")]
    private static void ObjectPlacing1()
    {
        RoomFinished finish = AgentLevel("ObjectPlacing 1");
        // A single room, index 0.
        ObjectPlacingControl room = Obj("Room").AddComponent<ObjectPlacingControl>();
        room.numberOfRooms = 1;
        room.roomNumber = 0;
        // The grey block becomes the prefab that both walls take as their only shape.
        GameObject block = Engine.AsPrefab(Solid("Block", null, Color.grey));
        // Two 3×3 walls at x = -6 and 6, with spacing 1 and difficulty 2.
        room.walls = new[] { -6f, 6f }.Select(x =>
        {
            WallGeneration wall = Obj("Wall", null, new Vector3(x, 0, 6)).AddComponent<WallGeneration>();
            wall.numberOfRows = 3;
            wall.numberOfColumns = 3;
            wall.distance = 1;
            wall.difficulty = 2;
            wall.shapes = new[] { block };
            return wall;
        }).ToArray();
        GameObject cubes = Obj("Cubes", null, new Vector3(0, 0, 2));
        room.cubes = Enumerable.Range(0, 4).Select(i =>
        {
            // x = i * 1.5 - 2.25 spaces the four cubes at -2.25, -0.75, 0.75 and 2.25. Each is
            // tagged "Object".
            GameObject cube = Solid("Cube " + (i + 1), cubes, Color.white, new Vector3(i * 1.5f - 2.25f, 0, 0));
            cube.tag = "Object";
            return cube.AddComponent<DragDrop>();
        }).ToArray();
        ValidationObjectPlacing validator = Solid("Validator", null, Color.white, new Vector3(0, 0, 6)).AddComponent<ValidationObjectPlacing>();
        // The validator's renderer starts with the very asset stored as normal, replacing the
        // material Solid made.
        validator.GetComponent<Renderer>().sharedMaterial = validator.normal = Material("Normal", Color.white);
        validator.valid = Material("Valid", Color.green);
        validator.locked = Material("Locked", Color.red);
        validator.finished = finish;
        validator.lockTime = 3;
        room.validation = validator;
        // The smoke lies below the floor and holds a restart spot between the cubes and the
        // camera.
        Solid("Smoke", null, Color.grey, new Vector3(0, -1, 4)).AddComponent<AntiCubeFieldControl>().restartSpot = Obj("Restart Spot", null, new Vector3(0, 0, 1)).transform;
    }

    [Scene("Tiles 1")]
    private static void Tiles1()
    {
        RoomFinished finish = AgentLevel("Tiles 1");
        // The white tile becomes the prefab TileGeneration places, spaced 2 apart from (4, 0, 14).
        GameObject tile = Engine.AsPrefab(Solid("Tile", null, Color.white));
        tile.AddComponent<TileControl>();
        TileGeneration tiles = Obj("Tiles", null, new Vector3(4, 0, 14)).AddComponent<TileGeneration>();
        tiles.tilePrefab = tile;
        tiles.distance = 2;
        tiles.roomIndex = 0;
        tiles.roomControl = finish;
        GameObject wall = Obj("Wall Symbols", null, new Vector3(0, 3, 16));
        // Four wall symbols, all hidden at the start.
        tiles.symbols = new[] { "sun", "wave", "cross", "circle" }.Select(s => AgentOff(AgentSymbol(s, wall, Vector3.zero))).ToArray();
        FinishTile goal = Solid("Goal Console", null, Color.green, new Vector3(-6, 0, 4)).AddComponent<FinishTile>();
        goal.roomFinished = finish;
        goal.tileGeneration = tiles;
        // The goal and the generator refer to each other.
        tiles.goal = goal.gameObject;
        RestartTileLevel restart = Solid("Restart Console", null, Color.red, new Vector3(4, 0, 16)).AddComponent<RestartTileLevel>();
        restart.tileControl = tiles;
        // The restart console starts hidden and is handed to the generator.
        tiles.restart = AgentOff(restart.gameObject);
        // The player is found by its "Player" tag; it has no script here.
        Solid("Player", null, Color.white, new Vector3(0, 0, 16)).tag = "Player";
    }
}
