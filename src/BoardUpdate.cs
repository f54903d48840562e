/*
 * Copies a clicked symbol's material onto every result board, but only while the manual is closed.
 */
using UnityEngine;

public class BoardUpdate : MonoBehaviour
{
    public GameObject[] resultBoard;

    private HackerSceneView manualInfo;
    bool manualIsActive;

    private void Start()
    {
        manualInfo = FindObjectOfType<HackerSceneView>();
    }

    /// <summary>
    /// Updates the resultBoard based on selected symbol
    /// </summary>
    /// <param> gameObject symbol <param>
    public void UpdateBoards(GameObject symbol)
    {
        // Read on each click, since the manual can open or close between clicks.
        manualIsActive = manualInfo.GetManualIsActive();

        if (!manualIsActive)
        {
            foreach (GameObject board in resultBoard)
            {
                board.GetComponent<Renderer>().material = symbol.GetComponent<Renderer>().material;
            }
        }
    }
}
