using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a random tile board and a copy whose two tiles differ in the colour of one object on
/// each.
/// </summary>
public class TilesGeneration : MonoBehaviour {

    public GameObject[] circuitObjects; // prefabs of different objects (circles, lines) that will cover the label
    public GameObject root; // root of the whole scene
	public GameObject mainPlanePrefab; // background prefab for the original puzzle
	private GameObject mainPlaneGameObject; // game object result
	private GameObject mainPlaneGameObjectDifferent; // game object result (slightly changed)
    public GameObject tilePrefab; // tile prefab
    private Tile[,] planeTiles; // this array will contain created tile data for the first puzzle
    
    [Header("Size")]
    public int xSize; // x size of the generated plane
    public int ySize; // y size of the generated plane

    [Header("GUI")]
    public GameObject panelWithSymbols; // panel containing all the symbols to select for scheme
    public GameObject panelWithHint; // panel containing hint on how to solve the puzzle
    public GameObject CubeToHideScene; // cube to disable rotation when user chooses symbols
    public Image SelectedSymbolsImage; // image to display current symbol

    // safe and dangerous colors to show hints and find key tiles
    private Color[] safeColors = new Color[2] { Color.white, Color.white };
    private Color[] dangerousColors = new Color[2] { Color.white, Color.white }; 
    private Color[] possibleColorsOfTiles = { Color.red, Color.yellow, Color.blue, Color.green };
    private Color[] possibleColorsOfObjects = { Color.white, Color.magenta, Color.cyan, Color.black }; // colors of 'labels'

    public struct Tile
    {
        public GameObject tileSquare; // tile prefab itself
        public GameObject objectOn; // object prefab on top of tile
        public Color tileColor; 
        public int xCoord;
        public int yCoord;
    }

    // called when user chose a name for similarity code that determines color
    public void OnConfirmSelectionClick()
    {
        Sprite image = SelectedSymbolsImage.sprite; // get current image text
        panelWithSymbols.SetActive(false);
        CubeToHideScene.SetActive(false);
        panelWithHint.SetActive(true);
        // Example: a 5-character name gives 5 % 4 = 1, so the colours are yellow, blue, green,
        // red.
        int imageNameLength = image.name.Length;
        int numberOfPossibleColors = possibleColorsOfTiles.Length;
        Color[] inputColors = new Color[4];
        inputColors[0] = possibleColorsOfTiles[imageNameLength % numberOfPossibleColors]; // image name length determines initial tile color
        inputColors[1] = possibleColorsOfTiles[(imageNameLength + 1) % numberOfPossibleColors]; 
        inputColors[2] = possibleColorsOfTiles[(imageNameLength + 2) % numberOfPossibleColors];
        inputColors[3] = possibleColorsOfTiles[(imageNameLength + 3) % numberOfPossibleColors];
        safeColors = new Color[2];
        dangerousColors = new Color[2];
		int numberOfClickedScene = FindObjectOfType<HackerSceneView>().GetClickedSceneIndex(); // should have value 0 or 1
        // An even scene index makes the first two colours safe; an odd index makes the last two
        // safe.
        if (numberOfClickedScene % 2 == 0)
        {
            safeColors[0] = inputColors[0];
            safeColors[1] = inputColors[1];
            dangerousColors[0] = inputColors[2];
            dangerousColors[1] = inputColors[3];
        }
        else
        {
            safeColors[0] = inputColors[2];
            safeColors[1] = inputColors[3];
            dangerousColors[0] = inputColors[0];
            dangerousColors[1] = inputColors[1];
        }

        RebuildPlanesWithTiles();
    }
    
    void Start ()
    {
		BuildPlanesWithTiles();
        CubeToHideScene.SetActive(true);
    }

    void Update ()
    {
        // could use that to simply regenerate new images
        if (Input.GetKeyDown(KeyCode.Space))
        {
            RebuildPlanesWithTiles();
        }
    }

    private void BuildPlanesWithTiles()
    {
        mainPlaneGameObject = Instantiate(mainPlanePrefab);
		mainPlaneGameObject.transform.parent = root.transform;

        StartCoroutine(GeneratePlane());
    }

    public void RebuildPlanesWithTiles()
    {
        // Stops any running generation before its planes are destroyed.
        StopAllCoroutines();
        Destroy(mainPlaneGameObject);
        Destroy(mainPlaneGameObjectDifferent);
        BuildPlanesWithTiles();
    }

    // generates the original plane and a copy that differs on two tiles
    public IEnumerator GeneratePlane()
    {
        planeTiles = new Tile[xSize, ySize];
        for (int x = 0; x < xSize; ++x)
        {
            for (int y = 0; y < ySize; ++y)
            {
                int indexObject = UnityEngine.Random.Range(0, circuitObjects.Length);
				int indexColor = UnityEngine.Random.Range(0, possibleColorsOfTiles.Length);
                CreateTile(x, y, indexObject, indexColor);
            }
        }

        // here it is about superimposing the same combinations and finding the difference between two inputs 
        mainPlaneGameObject.transform.localPosition = Vector3.zero;
        // The original sits 5.5 units left and the copy 5.5 units right, both 2 units back.
        mainPlaneGameObject.transform.position += 5.5f * Vector3.left + 2.0f * Vector3.back;
        mainPlaneGameObject.transform.localScale = mainPlaneGameObject.transform.localScale * 2.4f;

		// Cloned after the tiles exist, so the copy starts identical to the original.
		mainPlaneGameObjectDifferent = Instantiate (mainPlaneGameObject, root.transform);
		mainPlaneGameObjectDifferent.transform.localPosition = Vector3.zero;
		mainPlaneGameObjectDifferent.transform.position += 5.5f * Vector3.right + 2.0f * Vector3.back;

		MakeDifferentPlane ();

        yield return 0;
    }

    // creates one tile
    void CreateTile(int x, int y, int indexObject, int indexColor)
    {
        Tile tile = new Tile();
        tile.xCoord = x;
        tile.yCoord = y;
		tile.tileSquare = Instantiate(tilePrefab);
		tile.tileSquare.transform.parent = mainPlaneGameObject.transform;
        // Centres the grid on the plane: with xSize 4, x runs from -1.5 to 1.5.
        tile.tileSquare.transform.localPosition = new Vector3(x - xSize * 0.5f + 0.5f, y - ySize * 0.5f + 0.5f, 0);
        tile.objectOn = Instantiate(circuitObjects[indexObject]);
        tile.objectOn.transform.parent = tile.tileSquare.transform;
        tile.objectOn.transform.localPosition = Vector3.zero;
        tile.tileColor = possibleColorsOfTiles[indexColor];
        tile.tileSquare.GetComponent<Renderer>().material.color = tile.tileColor;
		ChangeChildrenObjectsColors (tile.objectOn);
        planeTiles[x, y] = tile;
    }

    // safeColors - array of used colors for planes similarity code
    void MakeDifferentPlane()
    {
        // pick two random fields on a plane
        int firstTile = 0;
        int secondTile = 0;
        while (firstTile == secondTile)
        {
			firstTile = UnityEngine.Random.Range(0, xSize * ySize);
			secondTile = UnityEngine.Random.Range(0, xSize * ySize);

        }
		Debug.Log (firstTile + " " + secondTile);

        // Both boards share the safe colours on the two picked tiles; only the objects on them
        // differ.
        mainPlaneGameObject.transform.GetChild(firstTile).GetComponent<Renderer>().material.color = safeColors[0];
        mainPlaneGameObject.transform.GetChild(secondTile).GetComponent<Renderer>().material.color = safeColors[1];

        Transform holder1;
        Transform holder2;
		holder1 = mainPlaneGameObjectDifferent.transform.GetChild(firstTile);
		holder2 = mainPlaneGameObjectDifferent.transform.GetChild(secondTile);
        holder1.GetComponent<Renderer>().material.color = safeColors[0];
        holder2.GetComponent<Renderer>().material.color = safeColors[1];

        ChangeObjectOnTile(holder1);
        ChangeObjectOnTile(holder2);
    }

    void ChangeChildrenObjectsColors(GameObject parent)
    {
        foreach (Transform child in parent.transform)
        {
            Material kid = child.GetComponent<Renderer>().material;
            Color highlight = possibleColorsOfObjects[UnityEngine.Random.Range(0, possibleColorsOfObjects.Length)];
            kid.color = highlight;
            // Emission is a quarter of the base colour so objects glow faintly.
            kid.EnableKeyword("_EMISSION");
            kid.SetColor("_EmissionColor", highlight * 0.25f);
        }
    }

    // change label color
    void ChangeObjectOnTile(Transform objectOnTile)
    {
        // The tile's first child is the circuit object; one of its children is recoloured at
        // random.
        Transform obj = objectOnTile.GetChild(0).GetChild(UnityEngine.Random.Range(0, objectOnTile.GetChild(0).childCount));
        Material colorOfObj = obj.GetComponent<Renderer>().material;
        Color previousColor = colorOfObj.color;
        Color newColor = possibleColorsOfObjects[UnityEngine.Random.Range(0, possibleColorsOfObjects.Length)];
        // Retries until the colour differs, so the change is always visible.
        while (newColor == previousColor) // the difference should be really different in order for it to be noticeable 
        {
            newColor = possibleColorsOfObjects[UnityEngine.Random.Range(0, possibleColorsOfObjects.Length)];
        }
        colorOfObj.color = newColor;
        colorOfObj.EnableKeyword("_EMISSION");
        colorOfObj.SetColor("_EmissionColor", newColor * 0.25f);
    }
}
