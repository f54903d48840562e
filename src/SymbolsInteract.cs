/*
 * Lets the player click one of four coloured floor planes, pick a symbol for it, and see that
 * symbol's counterpart from a translation table. Start picks the table, moves the input panel
 * under the canvas and fills every slot with the placeholder "11". Update turns left clicks into
 * ShowInputPanel calls and hides the panel on a right click. ClickInputSymbol fills the picker
 * buttons once, and ClickSymbol saves the picked button name for the current plane in
 * chosenSymbols, which ShowInputPanel reads back on the next visit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SymbolsInteract : MonoBehaviour {

	private GameObject floorSection; // last clicked floor with boxcollider attached
	public int currentSymbol; // current symbol (floor) being manipulated
	public GameObject mainInputPanel;
	public GameObject inputButtonTranslatedSymbolContainer;
	public GameObject symbolsPanel; // panel to choose symbol
	public GameObject downBackgroundPanel; // background with symbols and manual buttons
	public GameObject root; // root of the whole scene
	private BoxCollider col; // box collider attached to the root object
	public Button inputButton; // original symbol button

    public SymbolsTranslationTable translationTableScript;
    public GameObject translatedImage; // symbol image of translation
    public string symbolSet;
    private Dictionary<string, string> symbolTranslation;
    public Sprite[] symbolPictures = new Sprite[10]; // pictures of symbols
    /// <summary>
    /// Holds one entry per floor plane, indexed by currentSymbol 0 to 3. Each entry is a picker
    /// button name that is later parsed as a 1-based picture index.
    /// </summary>
    private string[] chosenSymbols = new string[4]; // translation

    public Text inputLabel; // input symbol label
    public Text translationLabel; // translation symbol label

    private HackerSceneView rotationInfo;
    private bool manualIsActive;
    
	/// <summary>
	/// This is false while the input panel is open, so clicks on planes behind the panel are
	/// ignored until HideInputPanel sets it back.
	/// </summary>
	private bool detectClick = true;
	private bool firstShow = true;

	// Use this for initialization
	void Start () {
        // Any value other than "tri" falls back to the wave table.
        if (symbolSet.Equals("tri"))
        {
            symbolTranslation = translationTableScript.SymbolsTriangles;
        }
        else
        {
            symbolTranslation = translationTableScript.SymbolsWaves;
        }

        mainInputPanel.transform.SetParent (GameObject.FindGameObjectWithTag ("Canvas").transform);
        RectTransform r = mainInputPanel.GetComponent <RectTransform> ();
        r.anchoredPosition = new Vector2(0.5f, 0.50f);

		inputButton.onClick.AddListener (ClickInputSymbol);
        inputButton.GetComponent<Image>().sprite = symbolPictures[10];
        // "11" parses to picture index 10, which ShowInputPanel treats as the empty slot instead
        // of looking it up in the table.
        for (int i = 0; i < chosenSymbols.Length; i++)
        {
            chosenSymbols[i] = "11";
        }

		col = root.GetComponent<BoxCollider>(); 

    
        inputLabel.rectTransform.localPosition = new Vector3(0, 59, 0);
        inputButton.transform.localPosition -= new Vector3(0, 10, 0);

        translationLabel.rectTransform.localPosition = new Vector3(0, 59, 0);
        translatedImage.transform.position -= new Vector3(0, 7, 0);

        rotationInfo = FindObjectOfType<HackerSceneView>();
        
    }
	
	// Update is called once per frame
	void Update () {

        manualIsActive = rotationInfo.GetManualIsActive();

        if (Input.GetMouseButton (0) && detectClick) {
	

			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			// A floor pick is accepted only while the root collider is off and the manual is
			// closed.
			if (Physics.Raycast (ray, out hit) && !col.enabled && !manualIsActive)
			{
				floorSection = hit.transform.gameObject; // clicked a square on the floor
				switch (floorSection.name) {

				case "Blue Plane": 
					{
						currentSymbol = 0;
                        inputLabel.color = Color.white;
	                    downBackgroundPanel.GetComponent<Image>().color = new Color32(0, 0, 225, 210);
						ShowInputPanel ();
						break;
					  }

				case "Red Plane": 
					{
						currentSymbol = 1;
                        inputLabel.color = Color.white;
                        downBackgroundPanel.GetComponent<Image>().color = new Color32(255, 0, 0, 210);
                        ShowInputPanel ();
						break;
					  }

				case "Green Plane": 
					{
						currentSymbol = 2;
                        inputLabel.color = Color.black;
                        ShowInputPanel ();
	                    downBackgroundPanel.GetComponent<Image>().color = new Color32(0, 255, 0, 210);
						break;
					  }

				case "Yellow Plane": 
					{
						currentSymbol = 3;
						downBackgroundPanel.GetComponent<Image>().color = new Color32(255, 255, 0, 210);
                        inputLabel.color = Color.black;
						ShowInputPanel ();
						break;
					  }
				}
			}
		}

        // The panel also closes when the root collider is switched back on, not only on a right
        // click.
        if ((Input.GetMouseButton(1) && !manualIsActive) || col.enabled)
        {
            HideInputPanel();
        }
	}

	public void HideInputPanel() 
	{
        // While the manual is open nothing changes here, so detectClick also stays false.
        if (!manualIsActive)
        {
            mainInputPanel.SetActive(false);
            symbolsPanel.SetActive(false);
            inputButtonTranslatedSymbolContainer.SetActive(true);
            detectClick = true;
        }
	}

	private void ShowInputPanel()
	{
		mainInputPanel.SetActive (true);
        detectClick = false;

        // Stored names are 1-based: "3" shows symbolPictures[2], and the placeholder "11" shows
        // symbolPictures[10].
        inputButton.GetComponent<Image>().sprite = symbolPictures[int.Parse(chosenSymbols[currentSymbol]) - 1];
        if (int.Parse(chosenSymbols[currentSymbol]) - 1 != 10)
        {
            // The table value is also a 1-based number, so a plane holding "3" that maps to "7"
            // shows symbolPictures[6] as its translation.
            string symbol = symbolTranslation[chosenSymbols[currentSymbol]];
            int index = int.Parse(symbol);
            translatedImage.GetComponent<Image>().sprite = symbolPictures[index - 1];
        }
        else
        {
            translatedImage.GetComponent<Image>().sprite = symbolPictures[10];
        }
	}

    public void ClickInputSymbol()
    {
        inputButtonTranslatedSymbolContainer.SetActive(false);
        symbolsPanel.SetActive(true);
        // This runs only once, so later opens neither rotate the buttons again nor add a second
        // listener.
        if (firstShow)
        {
            firstShow = false;
            int buttonNumber = 0;
            foreach (Button child in symbolsPanel.GetComponentsInChildren<Button>())
            {
                // Pictures are assigned in the order GetComponentsInChildren returns the buttons,
                // so the first button shows symbolPictures[0].
                child.GetComponent<Image>().sprite = symbolPictures[buttonNumber];
                child.transform.Rotate(new Vector3(0, 0, 90));
                child.onClick.AddListener(() => ClickSymbol(child, buttonNumber));
                buttonNumber++;
            }
        }
    }

	public void ClickSymbol(Button buttonPressed, int buttonNumber)
	{
        inputButton.GetComponent<Image>().sprite = buttonPressed.GetComponent<Image>().sprite;

        // The button name is both the translation key and the value saved in chosenSymbols, so
        // each name must be a numeric string that exists in the table.
        string symbol = symbolTranslation[buttonPressed.name];
        int index = int.Parse(symbol);
        translatedImage.GetComponent<Image>().sprite = symbolPictures[index - 1];

		chosenSymbols [currentSymbol] = buttonPressed.name; // translation

        inputButtonTranslatedSymbolContainer.SetActive(true);
        symbolsPanel.SetActive(false);
    }
}
