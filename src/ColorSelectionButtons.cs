using UnityEngine;

public class ColorSelectionButtons : MonoBehaviour
{
    private float scaleUp = 1.04f;

    /// <summary>
    /// Scale the gameobject as the mouse hovers over
    /// </summary>
    public void OnPointerEnter()
    {
        // Multiplying and then dividing restores the size only if each enter is paired with an
        // exit.
        this.gameObject.transform.localScale *= scaleUp;
    }

    /// <summary>
    /// Bring back to the original size after the mouse stops hovering
    /// </summary>
    public void OnPointerExit()
    {
        this.gameObject.transform.localScale /= scaleUp;
    }
}
