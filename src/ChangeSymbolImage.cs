using UnityEngine;
using UnityEngine.UI;

public class ChangeSymbolImage : MonoBehaviour {

    public Image SelectedSymbolsImage; // image to display

    /// <summary>
    /// Copies this button's sprite into the shared preview image.
    /// </summary>
    public void OnSymbolButtonClick () {
        SelectedSymbolsImage.sprite = gameObject.GetComponent<Image>().sprite; // symbol determines similarity codes
    }
}
