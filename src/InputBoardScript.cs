using UnityEngine;

/// <summary>
///  Definuje chování jednoho vstupní desky (textury) v místnosti 5.
/// </summary>
public class InputBoardScript : MonoBehaviour {

	/// <summary>
	///  Seznam symbol, páky mezi kterými může hráč vybírat.
	/// </summary>
	private Texture2D[] Textures;

	/// <summary>
	///  Jemno vybraného symbolu, který desku aktuálně zobrazuje.
	/// </summary>
	public string nameOfChosenSymbol;

	/// <summary>
	///  Index aktuálně vybraného symbolu, který desku aktuálně zobrazuje.
	/// </summary>
	private int chosenIndex;

	/// <summary>
	///  Vyhledávací tabulka obsahující 4 symboly pro vkládání do vstupní desky.
	/// </summary>
	public SymbolsLogic InputBoardSignArrayScript;

	/// <summary>
	///  Vstupní metoda
	/// </summary>
	private void Start () {
		// Texture list is shared with the SymbolsLogic on the parent, so the board and the table
		// use the same ordering.
		Textures = transform.parent.GetComponent<SymbolsLogic>().Textures;
		GetComponent<Renderer>().material.mainTexture = transform.parent.GetComponent<SymbolsLogic>().Textures[0];
		// The board starts on the first texture; chosenIndex is already 0 to match.
		nameOfChosenSymbol = Textures[0].name;
	}

	/// <summary>
	///  Nastaví vstupní desku na další symbol z pole 
	/// </summary>
	public void Next(){
		chosenIndex++;
		// Wraps from the last texture back to index 0.
		if (chosenIndex == Textures.Length){
			chosenIndex = 0;
		}
		GetComponent<Renderer>().material.mainTexture = Textures[chosenIndex];
		nameOfChosenSymbol = Textures[chosenIndex].name;
		// Every change rechecks all four boards, so the room finishes the moment the last correct
		// symbol is chosen.
		InputBoardSignArrayScript.CheckSymbols();
	}

	/// <summary>
	///  Nastaví vstupní desku na předchozí symbol z pole
	/// </summary>
	public void Previous(){
		chosenIndex--;
		// Wraps from index 0 to the last texture.
		if (chosenIndex == -1){
			chosenIndex = Textures.Length -1;
		}
		GetComponent<Renderer>().material.mainTexture = Textures[chosenIndex];
		nameOfChosenSymbol = Textures[chosenIndex].name;
		InputBoardSignArrayScript.CheckSymbols();
	}
}
