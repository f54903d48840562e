using UnityEngine;

//Add this script to the matrix symbols, to highlight indexes
public class MatrixSpecialHighlight : MonoBehaviour
{
    public GameObject[] firstRow;
    public GameObject[] firstColumn;
    public GameObject[] innerTable;
    private int indexRow;
    private int indexColumn;

    private HackerSceneView manualInfo;
    bool manualIsActive;

    
    private void Start()
    {
        manualInfo = FindObjectOfType<HackerSceneView>();
    }

    //Emmit lighting from the symbol name and from its row and column for a clearer view
    public void OnMouseOverSymbol(GameObject symbol)
    {
        manualIsActive = manualInfo.GetManualIsActive();

        if (!manualIsActive)
        {
            EnableEmmision(symbol);
            //Highlight indexes
            for (int i = 0; i < innerTable.Length; i++)
            {
                if (symbol == innerTable[i])
                {
                    // Assumes the inner table is laid out four per row; for example, i = 6 gives
                    // row 1 and column 2. From i = 32 on, the cells lie under the headers from firstColumn[8].
                    indexRow = i / 4;
                    indexColumn = i / 32 * 8 + i % 4;
                    EnableEmmision(firstRow[indexRow]);
                    EnableEmmision(firstColumn[indexColumn]);
                    break;
                }
            }
        }
    }

    //Disable the lighting from symbol, row and column
    public void OnMouseExitSymbol(GameObject symbol)
    {
        // Uses the last stored indices, which are stale if the symbol was not in innerTable.
        DisableEmmision(firstRow[indexRow]);
        DisableEmmision(firstColumn[indexColumn]);
        DisableEmmision(symbol);
    }

    private void EnableEmmision(GameObject symbol)
    {
        symbol.GetComponent<Renderer>().material.EnableKeyword("_EMISSION");
        // The keyword must be enabled before the colour for the emission to show.
        symbol.GetComponent<Renderer>().material.SetColor("_EmissionColor", new Color(0.3f, 0.3f, 0.3f, 0.4f));
    }

    private void DisableEmmision(GameObject symbol)
    {
        // Emission is turned off only by the colour, and the keyword stays enabled.
        symbol.GetComponent<Renderer>().material.SetColor("_EmissionColor", Color.black);
    }

}
