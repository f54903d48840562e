using UnityEngine;

/// <summary>
///  Řídí výběr misí, pokud se kliknne v hale na tlačítko teleportéry. (v hale)
/// </summary>
public class TeleporterControl : MonoBehaviour {
	
	/// <summary>
	///  Název mise.
	/// </summary>
	public string MissionName;
	
	/// <summary>
	///  Kolik bude mise obsahovat kliknutelných tlačítek. (s výjímkou)
	/// </summary>
	public int numberOfLevels;

	/// <summary>
	///  Komponenta starající se o replaye.
	/// </summary>
	private GameData data;

	/// <summary>
	///  Záskaná cesta k uložení dat na zařízení.
	/// </summary>
	public string savePath;

	/// <summary>
	///  Horní tlačítko panelu.
	/// </summary>
	public TeleporterButtonControl topButton;

	/// <summary>
	///  Udržuje, kolik misí bylo již dokončeno.
	/// </summary>
	private int levelsDone = 0;
	
	/// <summary>
	///  Awake metoda. Získá se cesta k uložení nastavení misí ze zařízení.
	/// </summary>
	private void Awake() {
		GameObject gameDataObject = GameObject.Find("GAME DATA");
		if (gameDataObject != null)
		{
			data = gameDataObject.GetComponent<GameData>();
			savePath = Application.persistentDataPath + "/" + data.chosenslot + "/" + MissionName;
		}else{
			savePath = Application.persistentDataPath + "/Slot0/" + MissionName;
		}
	}
	
	/// <summary>
	///  Pokud je nakonec panelu mise všechny uskutečněno, aktivuje tlačítko v horní části panelu.
	/// </summary>
	public void LevelDone(){
		levelsDone++;
		// The top button unlocks when numberOfLevels - 1 levels are done, for example 3 of 4.
		if (levelsDone == numberOfLevels - 1){
			topButton.TopButton();
		}
	}
}
