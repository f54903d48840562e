/*
 * Builds a grid labyrinth of cell objects with walls, finds which cells can be reached from corner
 * cell (0,0), and places a colored sphere there and a goal on a reachable interior cell; each
 * frame it also rotates the finished labyrinth from keyboard or mouse input. RebuildLabyrinth is
 * the entry point: it discards the old instance, instantiates a new root and runs Generate, which
 * fills the units grid that CreateUnit, SetEdge and the flood fill all read and write. The
 * directions and rotations tables set in Start must exist before any generation, since SetEdge and
 * DirToRotation index them.
 */
using UnityEngine;

public class LabyrinthGeneration : MonoBehaviour
{
    /// <summary>
    /// One grid cell; edges holds the wall object per direction, indexed like directions, and null
    /// means open. Because edges is an array, a copy of the struct passed to SetEdge still writes
    /// its wall into the array stored in units.
    /// </summary>
    public struct LabUnit
    {
        public int xCoord;
        public int yCoord;
        public GameObject obj;
        public GameObject[] edges;
    }

    [Header("Prefabs for Labyrinth")]
    public GameObject labPrefabSphere;
    private GameObject Sphere;
    public GameObject labPrefabGoal;
    private GameObject Goal;
    public GameObject labPrefabBarrier;
    private GameObject Barrier;
    public GameObject labPrefabWall;
    public GameObject mainPrefabLabyrinth;
    public GameObject Labyrinth = null;


    [Header("Labyrinth Generation Values")]
    public int xSize;
    public int ySize;

    public Vector3 transitionOnCube;
    public Vector3 rotationOnCube;

    public GameObject root;
    private BoxCollider rootCollider;
    public GameObject unitPrefab;


    [Header("Configuration Data")]
    LabUnit[,] units = null;
    Vector2[] directions = null;
    Quaternion[] rotations = null;

    private HackerSceneView rotationInfo;
    private bool manualIsActive;

    private void Start()
    {
        // This index order is the shared direction code: 0 is -y, 1 is -x, 2 is +x, 3 is +y; edges
        // and rotations use the same order.
        directions = new Vector2[4];
        rotations = new Quaternion[4];

        directions[0] = new Vector2(0, -1);
        directions[1] = new Vector2(-1, 0);
        directions[2] = new Vector2(1, 0);
        directions[3] = new Vector2(0, 1);
        // Walls on the y sides share one rotation and walls on the x sides share another.
        rotations[0] = Quaternion.Euler(90.0f, 0, 0);
        rotations[1] = Quaternion.Euler(0, 90.0f, 90.0f);
        rotations[2] = Quaternion.Euler(0, 90.0f, 90.0f);
        rotations[3] = Quaternion.Euler(90.0f, 0, 0);

        rootCollider = root.GetComponent<BoxCollider>();
        rotationInfo = FindObjectOfType<HackerSceneView>();
    }

    private void Update()
    {
        manualIsActive = rotationInfo.GetManualIsActive();
        RotateLabyrinths(Labyrinth, manualIsActive, rootCollider, -1);
    }

    public static void RotateLabyrinths(GameObject Labyrinth, bool manualIsActive, BoxCollider rootCollider, int sign)
    {
        float rotationvalue = sign * 160;
        // Rotation only runs while the root collider is disabled, a labyrinth exists and the
        // manual is not active.
        if (!rootCollider.enabled && Labyrinth != null && !manualIsActive)
        {
            // The two negations cancel, so the z step is Vertical * rotationvalue * deltaTime;
            // e.g. with sign -1, full Vertical input 1 and a 0.02 s frame, the labyrinth turns
            // -3.2 degrees.
            Vector3 rotationDirection = new Vector3(0, 0, -Input.GetAxis("Vertical") * (-rotationvalue) * Time.deltaTime);
            Labyrinth.transform.Rotate(rotationDirection);

            // While the left button is held, horizontal mouse movement adds a fixed-speed turn
            // whose direction follows the sign of Mouse X, not its size; it adds to any Vertical
            // turn in the same frame.
            if (Input.GetMouseButton(0))
            {
                if (Input.GetAxis("Mouse X") < 0)
                {
                    Labyrinth.transform.Rotate(new Vector3(0, 0, -rotationvalue * Time.deltaTime));
                }
                else if (Input.GetAxis("Mouse X") > 0)
                {
                    Labyrinth.transform.Rotate(new Vector3(0, 0, rotationvalue * Time.deltaTime));
                }
            }
        }
    }


    private void BuildLabyrinth(Color color)
    {
        Labyrinth = Instantiate(mainPrefabLabyrinth);
        Labyrinth.transform.parent = root.transform;
        // StartCoroutine runs Generate up to its first yield right away, and Generate does all its
        // work before yielding, so the labyrinth is complete when this returns.
        StartCoroutine(Generate(color));
    }


    public void RebuildLabyrinth(Color color)
    {
        StopAllCoroutines();
        // The old instance is destroyed before BuildLabyrinth overwrites the field; otherwise it
        // would stay in the scene with no reference to it.
        Destroy(Labyrinth);
        BuildLabyrinth(color);
    }


    public System.Collections.IEnumerator Generate(Color color)
    {
        units = new LabUnit[xSize, ySize];
        
        // Border cells other than the corners get one outer wall each: bottom row -y, left column
        // -x, top row +y, right column +x.
        for (int x = 1; x < xSize - 1; x++)
        {
            units[x, 0] = CreateUnit(x, 0);
            SetEdge(units[x, 0], true, directions[0]);
        }
        for (int y = 1; y < ySize - 1; y++)
        {
            units[0, y] = CreateUnit(0, y);
            SetEdge(units[0, y], true, directions[1]);
        }
        for (int x = 1; x < xSize - 1; x++)
        {
            units[x, ySize - 1] = CreateUnit(x, ySize - 1);
            SetEdge(units[x, ySize - 1], true, directions[3]);
        }
        for (int y = 1; y < ySize - 1; y++)
        {
            units[xSize - 1, y] = CreateUnit(xSize - 1, y);
            SetEdge(units[xSize - 1, y], true, directions[2]);
        }

        // Corners get both of their outer walls; e.g. (0,0) is closed on -x and -y.
        units[0, 0] = CreateUnit(0, 0);
        SetEdge(units[0, 0], true, directions[1]);
        SetEdge(units[0, 0], true, directions[0]);

        units[xSize - 1, 0] = CreateUnit(xSize - 1, 0);
        SetEdge(units[xSize - 1, 0], true, directions[2]);
        SetEdge(units[xSize - 1, 0], true, directions[0]);

        units[xSize - 1, ySize - 1] = CreateUnit(xSize - 1, ySize - 1);
        SetEdge(units[xSize - 1, ySize - 1], true, directions[2]);
        SetEdge(units[xSize - 1, ySize - 1], true, directions[3]);

        units[0, ySize - 1] = CreateUnit(0, ySize - 1);
        SetEdge(units[0, ySize - 1], true, directions[1]);
        SetEdge(units[0, ySize - 1], true, directions[3]);

        // list collects the cells reachable from (0,0), compareList holds every interior cell, and
        // restrictedUnits gets the interior cells the flood fill never reached.
        System.Collections.Generic.HashSet<Vector2> list = new System.Collections.Generic.HashSet<Vector2>();
        System.Collections.Generic.HashSet<Vector2> compareList = new System.Collections.Generic.HashSet<Vector2>();
        System.Collections.Generic.HashSet<Vector2> restrictedUnits = new System.Collections.Generic.HashSet<Vector2>();

        for (int x = 1; x < xSize - 1; x++)
        {
            for (int y = 1; y < ySize - 1; y++)
            {
                compareList.Add(new Vector2(x, y));
                LabUnit unit = CreateUnit(x, y);
                // Interior walls are recorded only on this cell and not on the neighbor, so the
                // flood fill checks both sides of each boundary.
                AddWallsToUnit(unit);
                units[x, y] = unit;
            }
        }

        PlaceBarrier();

        // Placement is applied after building; the flood fill works on grid indices and does not
        // depend on it.
        Labyrinth.transform.position = root.transform.position + transitionOnCube;
        Labyrinth.transform.rotation = Quaternion.Euler(rotationOnCube);

        FindAllPossibleGoalCoordinates(list);

        // Border cells are never in compareList, so they can never become restricted.
        foreach (Vector2 coordinates in compareList)
        {
            if (!list.Contains(coordinates))
                restrictedUnits.Add(coordinates);
        }

        PlaceSphere(color);
        // restrictedUnits keeps the goal on a cell the flood fill reached from the sphere's cell
        // (0,0).
        PlaceGoal(list, restrictedUnits);
        yield return 0;
    }

    /// <summary>
    /// The sphere sits at the center of cell (0,0), the same cell where the flood fill starts.
    /// </summary>
    private void PlaceSphere(Color color)
    {
        Sphere = Instantiate(labPrefabSphere);
        Sphere.transform.parent = units[0, 0].obj.transform;
        Sphere.transform.localPosition = Vector3.zero;
        Sphere.GetComponent<Renderer>().material.color = color;
        // Emission is the same color at 60%; e.g. (1, 0, 0.1) becomes (0.6, 0, 0.06).
        Sphere.GetComponent<Renderer>().material.SetColor("_EmissionColor", color * 0.6f);
    }

    /// <summary>
    /// Only the base color changes; the emission set in PlaceSphere keeps the earlier color.
    /// </summary>
    public void ChangeSphereColor(Color color)
    {
        Sphere.GetComponent<Renderer>().material.color = color;
    }

    private void PlaceBarrier()
    {
        Barrier = Instantiate(labPrefabBarrier);
        Barrier.transform.parent = Labyrinth.transform;
        // A plate as large as the grid, 1.5 units behind it on local z; only its renderer is
        // switched off.
        Barrier.transform.localPosition = Vector3.zero + new Vector3(0, 0, -1.5f);
        Barrier.transform.localScale = new Vector3(xSize, ySize, 1);
        Barrier.GetComponent<MeshRenderer>().enabled = false;
    }

    private void PlaceGoal(System.Collections.Generic.HashSet<Vector2> list,
                        System.Collections.Generic.HashSet<Vector2> restrictedUnits)
    {
        Goal = Instantiate(labPrefabGoal);

        // Integer Random.Range excludes the maximum, so x is drawn from 5 to xSize-3; e.g. xSize
        // 12 gives 5 to 9.
        int randomIndexX = Random.Range(5, xSize - 2);
        int randomIndexY = Random.Range(5, ySize - 2);
        // Draws again until it hits a cell reachable from (0,0); the repeat draws allow y from 4.
        while (restrictedUnits.Contains(new Vector2(randomIndexX, randomIndexY)))
        {
            randomIndexX = Random.Range(5, xSize - 2);
            randomIndexY = Random.Range(4, ySize - 2);
        }
        
        Goal.transform.parent = units[randomIndexX, randomIndexY].obj.transform;
        Goal.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Flood fill from (0,0): currentlyEdited is used as a FIFO queue, and each cell taken from its
    /// front is added to list. A neighbor is queued only if neither this cell's wall toward it nor
    /// the neighbor's opposite wall is set and it is not yet in list; a cell can be queued twice
    /// before it is processed, which the HashSet absorbs. Every cell in units must exist first,
    /// since neighbors' edges are read.
    /// </summary>
    private void FindAllPossibleGoalCoordinates(System.Collections.Generic.HashSet<Vector2> list)
    {
        System.Collections.Generic.List<Vector2> currentlyEdited = new System.Collections.Generic.List<Vector2>();
        currentlyEdited.Add(new Vector2(0, 0));
        while(currentlyEdited.Count > 0)
        {
            LabUnit currentUnit = units[(int)currentlyEdited[0].x, (int)currentlyEdited[0].y];

            // Each check pairs this cell's edge with the neighbor's opposite one (0 with 3, 1 with
            // 2, 2 with 1, 3 with 0), and the coordinate bound keeps indexing inside the grid.
            if (currentUnit.yCoord - 1 >= 0  && currentUnit.edges[0] == null)
            {
                if (units[currentUnit.xCoord, currentUnit.yCoord - 1].edges[3] == null
                    && !list.Contains(new Vector2(currentUnit.xCoord, currentUnit.yCoord - 1)))
                {
                    currentlyEdited.Add(new Vector2(currentUnit.xCoord, currentUnit.yCoord - 1));
                }
            }
            if (currentUnit.xCoord - 1 >= 0 && currentUnit.edges[1] == null)
            {
                if (units[currentUnit.xCoord - 1, currentUnit.yCoord].edges[2] == null
                    && !list.Contains(new Vector2(currentUnit.xCoord - 1, currentUnit.yCoord)))
                {
                    currentlyEdited.Add(new Vector2(currentUnit.xCoord - 1, currentUnit.yCoord));
                }
            }
            if (currentUnit.xCoord + 1 < xSize && currentUnit.edges[2] == null)
            {
                if (units[currentUnit.xCoord + 1, currentUnit.yCoord].edges[1] == null
                    && !list.Contains(new Vector2(currentUnit.xCoord + 1, currentUnit.yCoord)))
                {
                    currentlyEdited.Add(new Vector2(currentUnit.xCoord + 1, currentUnit.yCoord));
                }
            }
            if (currentUnit.yCoord + 1 < ySize && currentUnit.edges[3] == null)
            {
                if (units[currentUnit.xCoord, currentUnit.yCoord + 1].edges[0] == null
                    && !list.Contains(new Vector2(currentUnit.xCoord, currentUnit.yCoord + 1)))
                {
                    currentlyEdited.Add(new Vector2(currentUnit.xCoord, currentUnit.yCoord + 1));
                }
            }
                
            list.Add(currentlyEdited[0]);
            currentlyEdited.RemoveAt(0);
        }
    }


    /// <summary>
    /// Creates the cell object under the current Labyrinth with all four edges open and stores it
    /// in units at once, so Labyrinth and units must be set before this is called.
    /// </summary>
    private LabUnit CreateUnit(int x, int y)
    { 
        GameObject obj = Instantiate(unitPrefab);

        LabUnit unit = new LabUnit();
        unit.xCoord = x;
        unit.yCoord = y;
        unit.edges = new GameObject[]
        {
            null, null, null, null
        };

        obj.transform.parent = Labyrinth.transform;
        // Centers the grid on the labyrinth origin; e.g. xSize 10 puts x=0 at -4.5 and x=9 at 4.5.
        obj.transform.localPosition = new Vector3(x - xSize * 0.5f + 0.5f, y - ySize * 0.5f + 0.5f, 0);

        unit.obj = obj;
        units[x, y] = unit;
        
        return unit;
    }

    private void AddWallsToUnit(LabUnit unit)
    {
        // With int arguments the upper bound is exclusive, so amount is always 1 and each interior
        // cell gets exactly one wall in a random direction.
        int amount = Random.Range(1, 2);
        for (int i = 0; i < amount; ++i)
        {
            Vector2 randomDirection = directions[Random.Range(0, 4)];
            SetEdge(unit, true, randomDirection);
        }
    }

    public void SetEdge(LabUnit unit, bool isWall, Vector2 dir)
    {
        GameObject obj = Instantiate(labPrefabWall);
        obj.transform.parent = unit.obj.transform;
        // The wall sits half a cell out from the center toward dir, on the cell's boundary.
        obj.transform.localPosition = Vector3.zero + new Vector3(0.5f * dir.x, 0.5f * dir.y, 0);
        obj.transform.localRotation = DirToRotation(dir);

        // Any dir that is not one of the first three table entries is stored as edge 3;
        // DirToRotation uses the same fallback.
        if (dir == directions[0])
            unit.edges[0] = obj;
        else if (dir == directions[1])
            unit.edges[1] = obj;
        else if (dir == directions[2])
            unit.edges[2] = obj;
        else
            unit.edges[3] = obj;
    }

    /// <summary>
    /// Maps a direction to its wall rotation by the same index order as directions.
    /// </summary>
    public Quaternion DirToRotation(Vector2 dir)
    {
        Quaternion result;
        if (dir == directions[0])
            result = rotations[0];
        else if (dir == directions[1])
            result = rotations[1];
        else if (dir == directions[2])
            result = rotations[2];
        else
            result = rotations[3];
        return result;
    }
}
