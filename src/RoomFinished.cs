using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
///  Výsledek úrovně agenta: zapisuje chyby a hvězdy za dokončení a ukládá je. Je na objektu úrovně vedle LevelData a SaveScript.
/// </summary>
public class RoomFinished : MonoBehaviour {

	/// <summary>
	///  Data o výsledku úrovně.
	/// </summary>
	private LevelData levelData;

	/// <summary>
	///  Komponenta starající se o uložení výsledku.
	/// </summary>
	private SaveScript saveScript;

	/// <summary>
	///  Pravda, pokud hráč v tomto průchodu udělal chybu.
	/// </summary>
	private bool mistakeMade;

	/// <summary>
	///  Vstupní metoda. Načte dosud uložený výsledek úrovně.
	/// </summary>
	private void Start() {
		levelData = GetComponent<LevelData>();
		saveScript = GetComponent<SaveScript>();
		saveScript.LoadData();
	}

	/// <summary>
	///  Zaznamená chybu v tomto průchodu.
	/// </summary>
	public void MistakeMade() {
		mistakeMade = true;
	}

	/// <summary>
	///  Označí úroveň za dokončenou, přidá hvězdu za průchod bez chyb a hvězdu za čas a výsledek uloží. Dříve získaná hvězda se neodebere.
	/// </summary>
	public void Finished() {
		levelData.LevelFinished = true;
		if (!mistakeMade) {
			levelData.NoMistakeStar = true;
		}
		if (Time.timeSinceLevelLoad <= LevelTime()) {
			levelData.TimeStar = true;
		}
		saveScript.SaveData();
	}

	/// <summary>
	///  Časový limit úrovně ze seznamu všech scén, podle jména načtené scény.
	/// </summary>
	private int LevelTime() {
		string levelName = SceneManager.GetActiveScene().name;
		foreach (ListOfAllScenes.Section room in FindObjectOfType<ListOfAllScenes>().Rooms) {
			if (room.getName() == levelName) {
				return room.getTime();
			}
		}
		return 0;
	}
}
