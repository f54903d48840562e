using UnityEngine;

/// <summary>
///  Aktivuje náhodně jednu ze 4 stran kostky v místnosti 5.
/// </summary>
public class SymbolActivation : MonoBehaviour {

	/// <summary>
	///  Pole, ve kterém jsou součásti 4 kostek, které jsou k dispozici. Nastaveno, aby byly zkontrolovány ve scéně.
	/// </summary>
	public GameObject[] symbolsCubes;
	
	/// <summary>
	///  Náhodně vybraný objekt ze seznamu symbolsCubes.
	/// </summary>
	public GameObject activeSymbols;
	
	/// <summary>
	///  Metoda awake - dříve v pořadí, než start.
	/// </summary>	
	private void Awake(){
		//vybere náhodně z 4 stran kostek, které budou viditelné
		int i = Random.Range(0, symbolsCubes.Length);
		// Exactly one of the cubes is enabled; the others keep whatever active state they had in
		// the scene.
		symbolsCubes[i].SetActive(true);
		// Awake runs before any Start, so activeSymbols is set before boards can call
		// CheckSymbols.
		activeSymbols = symbolsCubes[i];
	}
}
