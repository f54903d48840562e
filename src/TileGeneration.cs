using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  Třída generující dlaždice pro místnost 5.
/// </summary>
public class TileGeneration : MonoBehaviour {

	/// <summary>
	///  Prefab dlaždice, která se generuje.
	/// </summary>
	public GameObject tilePrefab;

	/// <summary>
	///  Vzdálenost dlaždic.
	/// </summary>
	public int distance;

	/// <summary>
	///  Šířka herního pole.
	/// </summary>
	public int width = 5;

	/// <summary>
	///  Délka herního pole.
	/// </summary>
	public int lenght = 5;

	/// <summary>
	///  Všechny možné povolené barvy dlaždic.
	/// </summary>
	Color[] allColors = {Color.red, Color.yellow, Color.blue, Color.green};

	/// <summary>
	///  Indexy bezpečných dlaždic, po kterých vede cesta.
	/// </summary>
	HashSet<Vector2> safeIndexes;

	/// <summary>
	///  Dvě možné bezpečné barvy dlaždic.
	/// </summary>
	Color[] safeColors = new Color[2];
	
	/// <summary>
	///  Dvě možné nebezpečné barvy dlaždic.
	/// </summary>
	Color[] dangerousColors = new Color[2];
	
	/// <summary>
	///  Počáteční pozice generování dlaždic.
	/// </summary>
	Vector3 startPosition;

	/// <summary>
	///  Všechny povolené směry a počet "kroků" v tomto směru. [Šířka, délka].
	/// </summary>
	Vector2[] directions;
	

	/// <summary>
	///  Konzoli, která se objeví pokud hráč udělá správný postup skrz labyrint.
	/// </summary>
	public GameObject goal;

	/// <summary>
	///  Konzoli, která se objeví pokud hráč neudělá správný postup skrz labyrint.
	/// </summary>
	public GameObject restart;

	/// <summary>
	///  Trigger oznamující dokončení místnosti.
	/// </summary>
	public RoomFinished roomControl;

	/// <summary>
	///  Symboly, kterých jeden se objeví na scéně.
	/// </summary>
	public GameObject[] symbols;

	/// <summary>
	///  Index místnosti v křídle, nastavený scénou.
	/// </summary>
	public int roomIndex;

	/// <summary>
	///  Metoda Start
	/// </summary>
	private void Start() {
		// SetDirections must run before CreateSafePath, since the walk reads directions.
		safeIndexes = new HashSet<Vector2>();
		SetDirections();
		SetLevel(roomIndex);
		GenerateTiles();
	}

	/// <summary>
	///  Funkce, která vygeneruje dlaždice scéně.
	/// </summary>
	public void GenerateTiles() {
		//Najde bezpečné místo pohybu mezi dlaždicemi.
		CreateSafePath();

		// Tiles spread in negative X per row and negative Z per column from this position.
		startPosition = transform.position;

		for (float rows = 0; rows < lenght; rows++){
			for (float cols = 0; cols < width; cols++){
				GameObject tile = Instantiate(tilePrefab, startPosition + new Vector3(-rows * distance, 0, -cols * distance), Quaternion.identity);
				tile.transform.SetParent(transform);
				// The name keeps the row and column, for example "radek 2sloupec 3".
				tile.name = "radek " + rows + "sloupec " + cols;
				
				//Pokud je dlaždice na tomto indexu na bezpečné cestě, je bezpečná.
				if (safeIndexes.Contains(new Vector2(rows,cols))){
					// Safe tiles take one of the two safe colours at random, so colour alone marks
					// them only through the safe pair.
					tile.GetComponent<Renderer>().material.color = safeColors[Random.Range(0,safeColors.Length)];
					tile.GetComponent<TileControl>().SetDanger(false);
				}
				else {
					// The index range uses safeColors.Length; both arrays hold two entries, so it
					// picks either dangerous colour.
					tile.GetComponent<Renderer>().material.color = dangerousColors[Random.Range(0, safeColors.Length)];
				}
			}
		}
	}

	/// <summary>
	///  Vypočítá v závislosti na herní ploše a směrech pohybu bezsečnou dráhu v labyrintu.
	/// </summary>
	private void CreateSafePath() {
		// The path starts on row 0 at a random column in 0 to width-1.
		Vector2 index = new Vector2(0, Random.Range(0, width));
		safeIndexes.Add(index);

		// Náhodně se pohybuje po herní ploše, dokud cesta nedojde na poslední řádek.
		while (true){
			// Twelve moves, including jumps of two, pick the step; moves leaving the grid are
			// dropped and redrawn.
			int dir = Random.Range(0, 12);
			Vector2 newDirection = directions[dir];
			Vector2 candidateIndex = index + newDirection;
			// x is checked against lenght and y against width, matching the row and column loops
			// in GenerateTiles.
			if(candidateIndex.x < lenght && candidateIndex.x >= 0 && candidateIndex.y < width && candidateIndex.y >= 0){
				index = candidateIndex;
				safeIndexes.Add(index);
				
				//Pokud cesta došla na poslední řádek, funkce končí; všechny body cesty jsou zaznamenány.
				if (index.x == lenght - 1){
					break;
				}
			}
		}
	}

	/// <summary>
	///  Nastavení směrových vektorů.
	/// </summary>
	public void SetDirections() {
		// Index order must match the 12 used in CreateSafePath; more entries here would never be
		// drawn.
		directions = new Vector2[12];
		directions[0] = new Vector2(0f, 1f);
		directions[1] = new Vector2(0f, 2f);
		directions[2] = new Vector2(-1f, 0f);
		directions[3] = new Vector2(-2f, 0f);
		directions[4] = new Vector2(0f, -1f);
		directions[5] = new Vector2(0f, -2f);
		directions[6] = new Vector2(1f, 1f);
		directions[7] = new Vector2(-1f, 1f);
		directions[8] = new Vector2(-1f, -1f);
		directions[9] = new Vector2(2f, 0f);
		directions[10] = new Vector2(1f, 0f);
		directions[11] = new Vector2(1f, -1f);
	}

	/// <summary>
	///  Znovu vygeneruje dlaždice. Pokud hráč udělal nesprávný krok, tak je labyrint nastaven na stejné obtížnosti (pomocí zachovaných údajů), ale dlaždice (ergo směr) s bezpečnými místy je jiný.
	/// </summary>
	public void Regenerate() {
		// Clearing the safe set lets a fresh path be drawn instead of growing onto the old one.
		RemoveTiles();
		safeIndexes.Clear();
		GenerateTiles();
	}

	/// <summary>
	///  Smaže všechny dlaždice ve scéně.
	/// </summary>
	public void PlayerDied() {
		RemoveTiles();
		// After death only the restart console is shown, so the goal cannot be reached until
		// Restart.
		restart.SetActive(true);
		goal.SetActive(false);
		roomControl.MistakeMade();
	}

	/// <summary>
	///  Restartuje labytint (dlaždice jsou regenerovány, ale stejné obtížnosti - cesta je jiná a otevřenít trigger konzole s kódem.)
	/// </summary>
	public void Restart() {
		// A new path is drawn but colour pairs from SetLevel are kept, so difficulty stays the
		// same.
		Regenerate();
		restart.SetActive(false);
		goal.SetActive(true);
	}

	/// <summary>
	///  Smaže všechny dlaždice ve scéně.
	/// </summary>
	public void RemoveTiles() {
		foreach (Transform child in transform) {
			Destroy(child.gameObject);
		}
	}
	
	/// <summary>
	///  Nastaví úroveň pro místnost - aktivuje jeden z dostupných symbolů na zdi a podle něj nastaví bezpečné a nebezpečné barvy.
	/// </summary>
	public void SetLevel(int roomIndex) {
		int i = Random.Range(0,symbols.Length);
		symbols[i].SetActive(true);
		
		// Délka jména symbolu na stěně určuje, které barvy dlaždic jsou bezpečné.
		int colorSeed = symbols[i].name.Length;
		// Odd rooms swap the pairs, so the same symbol means opposite safe colours.
		if (roomIndex % 2 == 0){
			safeColors[0] = allColors[colorSeed % allColors.Length];
			safeColors[1] = allColors[(colorSeed + 1) % allColors.Length];
			dangerousColors[0] = allColors[(colorSeed + 2) % allColors.Length];
			dangerousColors[1] = allColors[(colorSeed + 3) % allColors.Length];
		}
		else {
			dangerousColors[0] = allColors[colorSeed % allColors.Length];
			dangerousColors[1] = allColors[(colorSeed + 1) % allColors.Length];
			safeColors[0] = allColors[(colorSeed + 2) % allColors.Length];
			safeColors[1] = allColors[(colorSeed + 3) % allColors.Length];
		}
	}
}
