using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
///  Třída, řídící jednotolivá tlačítka pro výběr misí. (v hale).
/// </summary>
public class TeleporterButtonControl : MonoBehaviour {

	/// <summary>
	///  Název scény, která se na tlačítko načte.
	/// </summary>
	public string levelName;
	
	/// <summary>
	///  Komoponenta povolující měnit barvu tlačítka.
	/// </summary>
	public Renderer objectsRenderer;
	
	/// <summary>
	///  Reference na logiku této panelu.
	/// </summary>
	public TeleporterControl data;

	/// <summary>
	///  Cesta k souborům s konfigurací tlačítek.
	/// </summary>
	private string dataPath;

	/// <summary>
	///  Pole promítaných hvězd. 1. hlavní mise, 2. bez chyb, 3. časová.
	/// </summary>
	public GameObject[] stars;

	/// <summary>
	///  Pravda, pokud je tlačítko aktivní.
	/// </summary>
	public bool _isActivated = true;

	/// <summary>
	///  Vstupní metoda.
	/// </summary>
	private void Start() {
		// Awake of TeleporterControl has built savePath before this Start reads it.
		dataPath = data.savePath;
		SetStars();
	}

	/// <summary>
	///  Nastaví, zda se promítnou odpovídající výsledky na tlačítko panelu.
	/// </summary>
	public void SetStars() {
		// The file name is the mission path followed by levelName, matching
		// missionName+saveFileName in SaveScript.
		string levelSaveFileName = dataPath + levelName + ".save";

		//Zkontroluje existenci souboru s informacemi o camplete.
		if (File.Exists(levelSaveFileName))
		{
			Save save;
			try
			{
				save = JsonUtility.FromJson<Save>(File.ReadAllText(levelSaveFileName));
			}
			catch (System.ArgumentException)
			{
				return;
			}
			if (save == null)
			{
				return;
			}
			
			//Vyvolá se finished tlačítka horního panelu.
			if (save.SavedLevelFinished){
				// Each finished level counts toward unlocking the top button, whether or not this
				// button is active.
				data.LevelDone();
			}

			//Nastaví se aktivní stav, zda bude každá hvězda promítnuta na zdi.
			if (_isActivated){
				if (save.SavedLevelFinished){
					stars[0].SetActive(true);
				}
				if (save.SavedNoMistakeStar){
					stars[1].SetActive(true);
				}
				if (save.SavedTimeStar){
					stars[2].SetActive(true);
				}
			}
		}
	}

	/// <summary>
	///  Nastaví barvu tlačítka jako zelenou, a indikuje tak, že bude zpřístupněno.
	/// </summary>
	public void TopButton(){
		objectsRenderer.material.color = Color.green;
		// Refreshing the path here lets TopButton work even if it runs before this button's own
		// Start.
		dataPath = data.savePath;
		_isActivated = true;
		SetStars();
	}

	/// <summary>
	///  Při kliknutí se načte odpovídající mise.
	/// </summary>
	public void OnMouseDown(){
		if(_isActivated){
			SceneManager.LoadScene(levelName, LoadSceneMode.Single);
		}
	}

	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseEnter(){
		if(_isActivated){
			objectsRenderer.material.color *= 10;
		}
	}

	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseExit(){
		if(_isActivated){
			objectsRenderer.material.color /= 10;
		}
		
	}
}
