using UnityEngine;
using System.IO;

/// <summary>
///  Zajištuje ukládání a načítání na zařízení.
/// </summary>
public class SaveScript : MonoBehaviour {
	
	/// <summary>
	///  Název konkrétního slotu.
	/// </summary>
	public string saveFileName;

	/// <summary>
	///  Název konkrétní mise.
	/// </summary>
	public string missionName;
	
	
	/// <summary>
	///  Data o výsledku úrovně.
	/// </summary>
	private LevelData levelData;

	/// <summary>
	///  Cesta k uložení dat o výsledku úrovně na zařízení.
	/// </summary>
	private string savePath;

	/// <summary>
	///  Vybraný jméno slotu.
	/// </summary>
	private string playerSlot;

	/// <summary>
	///  Uchování dat o replayi.
	/// </summary>
	private GameData gameData;


	private void Awake(){
		levelData = GetComponent<LevelData>();
		
		//získá se jméno vybraného slotu ze scény
		GameObject gameDataObject = GameObject.Find("GAME DATA");
		// Without an object named "GAME DATA" the save falls back to slot "Slot0".
		if (gameDataObject != null)
		{
			playerSlot = gameDataObject.GetComponent<GameData>().chosenslot;
		}else{
			playerSlot = "Slot0";
		}
		
		//Provede se cesta
		savePath = Application.persistentDataPath + "/" + playerSlot + "/" + missionName + saveFileName + ".save";
		
	}

	/// <summary>
	///  Uloží určená data po dokončení mise.
	/// </summary>
	public void SaveData()
	{
		//Vytvoří se instance save data
		Save data = new Save{SavedLevelFinished = levelData.LevelFinished, SavedNoMistakeStar = levelData.NoMistakeStar, SavedTimeStar = levelData.TimeStar};
		
		//Serializuje se do formátu JSON, do složky slotu.
		Directory.CreateDirectory(Path.GetDirectoryName(savePath));
		File.WriteAllText(savePath, JsonUtility.ToJson(data));
	}
	/// <summary>
	/// A missing, unreadable or empty file leaves levelData unchanged rather than resetting it.
	/// </summary>
	public void LoadData() {
		//Pokud soubor existuje, načte se z formátu JSON do objektu save.
		if (File.Exists(savePath)) {
			Save save;
			try {
				save = JsonUtility.FromJson<Save>(File.ReadAllText(savePath));
			}
			catch (System.ArgumentException) {
				// JsonUtility throws ArgumentException on malformed JSON; the load then stops
				// quietly.
				return;
			}
			if (save == null) {
				return;
			}

			//Nastaví se data.
			levelData.LevelFinished = save.SavedLevelFinished;
			levelData.NoMistakeStar = save.SavedNoMistakeStar;
			levelData.TimeStar = save.SavedTimeStar;
		}
	}
}
