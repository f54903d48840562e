using UnityEngine;

/// <summary>
///  Logika vyhledávací tabulky na místnosti 5. Porovnává náhodně vybrané symboly z panelů 4 vstupních barevných desek.
///  Obsahuje ekvivalenční tabulky jak pro místosti s trojuhelníky, tak s vlnami.
/// </summary>
public class SymbolsLogic : MonoBehaviour {
	
	/// <summary>
	///  4 barevné vstupní desky, na kterých je daný vybraný symbol.
	/// </summary>
	public GameObject yellow;
	public GameObject blue;
	public GameObject green;
	public GameObject red;

	/// <summary>
	///  4 symboly vybrány ze 4 vstupních desek.
	/// </summary>
	public string[] ChosenObjects;
	
	
	public GameObject ActiveYellow;
	public GameObject ActiveBlue;
	public GameObject ActiveGreen;
	public GameObject ActiveRed;


	/// <summary>
	///  Pole textur, které se mohou objevit na vstupní desce.
	/// </summary>
	public Texture2D[] Textures;

	/// <summary>
	///  Translation table, ve kterém je uloženo 8 ekvivalenčních tabulek. Program náhodně vybírá jednu z nabídnutých odpovědí(segment, ve kterém jsou symboly).
	/// </summary>
	public SymbolsTranslationTable translationTableScript;

	/// <summary>
	///  Druh aktuálního symbolu v místnosti.
	/// </summary>
	public string symbolsPack;
	
	/// <summary>
	///  Objekt, který obsahuje všechny kostky.
	/// </summary>
	public GameObject allCubes;
	
	/// <summary>
	///  Trigger okamžitě pošlivající informaci o úspěšném dokončení místnosti.
	/// </summary>
	public RoomFinished finish;

	/// <summary>
	///  Awake method
	/// </summary>
	public void Awake(){
		// Awake fills four slots: yellow, blue, green and red, in that index order.
		ChosenObjects = new string[4];
	}

	/// <summary>
	///  Verifikátor, který kontroluje, zda správné symboly byly vybrány na 4 vstupních deskách správně.
	/// </summary>
	public void CheckSymbols() {
		
		//Předpokládáme, že je zvolen správný symbol.
		bool allCorrect = true;

		ChosenObjects[0] = yellow.GetComponent<InputBoardScript>().nameOfChosenSymbol;
		ChosenObjects[1] = blue.GetComponent<InputBoardScript>().nameOfChosenSymbol;
		ChosenObjects[2] = green.GetComponent<InputBoardScript>().nameOfChosenSymbol;
		ChosenObjects[3] = red.GetComponent<InputBoardScript>().nameOfChosenSymbol;

		// Reads the texture name on the first child of the active cube; each active cube needs a
		// child with a renderer and texture.
		string yellowSymbol = ActiveYellow.GetComponent<SymbolActivation>().activeSymbols.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture.name;
		string blueSymbol = ActiveBlue.GetComponent<SymbolActivation>().activeSymbols.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture.name;
		string greenSymbol = ActiveGreen.GetComponent<SymbolActivation>().activeSymbols.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture.name;
		string redSymbol = ActiveRed.GetComponent<SymbolActivation>().activeSymbols.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture.name;
		
		//Začlenění nastavení
		if(symbolsPack.Equals("triangles")){
			// Indexing the table throws if yellowSymbol is not a key, so every possible cube texture name
			// must appear in both tables.
			if(ChosenObjects[0] != translationTableScript.SymbolsTriangles[yellowSymbol]){
				allCorrect = false;
			}
			if(ChosenObjects[1] != translationTableScript.SymbolsTriangles[blueSymbol]){
				allCorrect = false;
			}
			if(ChosenObjects[2] != translationTableScript.SymbolsTriangles[greenSymbol]){
				allCorrect = false;
			}
			if(ChosenObjects[3] != translationTableScript.SymbolsTriangles[redSymbol]){
				allCorrect = false;
			}
		}
		else{
			if(ChosenObjects[0] != translationTableScript.SymbolsWaves[yellowSymbol]){
				allCorrect = false;
			}
			if(ChosenObjects[1] != translationTableScript.SymbolsWaves[blueSymbol]){
				allCorrect = false;
			}
			if(ChosenObjects[2] != translationTableScript.SymbolsWaves[greenSymbol]){
				allCorrect = false;
			}
			if(ChosenObjects[3] != translationTableScript.SymbolsWaves[redSymbol]){
				allCorrect = false;
			}
		}
		
		//Pokud je vše správně, vyvolá se trigger o dokončení jedné místnosti.
		if (allCorrect){
			// Disabling this object afterwards stops later arrow clicks from calling Finished
			// again.
			allCubes.SetActive(false);
			finish.Finished();
			gameObject.SetActive(false);
		}
	}
}
