/*
 * Forwards a matrix symbol's click to BoardUpdate and its pointer enter and exit to the highlight
 * script, passing the symbol itself.
 */
using UnityEngine;

public class SimpleMatrixChange : MonoBehaviour
{
    //Control whenever clicking on the matrix symbols
    public MatrixSpecialHighlight scriptSpecialHighLight;

    private void OnMouseDown()
    {
        FindObjectOfType<BoardUpdate>().UpdateBoards(gameObject);
    }

    private void OnMouseEnter()
    {
        scriptSpecialHighLight.OnMouseOverSymbol(gameObject);
    }

    private void OnMouseExit()
    {
        scriptSpecialHighLight.OnMouseExitSymbol(gameObject);
    }
}
