using UnityEngine;
using static ListOfAllScenes;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
///  Hlavní skript pro Hacker minihru. Přechod mezi startovní scénou Hacker a scénami místností zvoleného křídla.
///  Agreguje vedlejší skripty v hierarchii, které fungují jako controllers pro minihru.
/// </summary>
public class HackerMain : MonoBehaviour
{
	/// <summary>
	///  Pole místností pro jednotlivé sekce.
	/// </summary>
	public Section[] MainArray;
	
	/// <summary>
	///  List přidaných načtených scén (kořenů místností).
	/// </summary>
	private List<GameObject> scenes;
	
	/// <summary>
	///  Počet aktuálně načtených scén.
	/// </summary>
	public int numberOfLoadedScenes;

	/// <summary>
	///  Celkový čas průchodu.
	/// </summary>
	public float totalTime;

	/// <summary>
	///  Kontrolní součet seedu: součet hodnot symbolů místností, podle kterého se na konci mise kontroluje symbol.
	/// </summary>
	private float checkSumSeed;
	
	
	/// <summary>
	///  Start method.
	/// </summary>
	private void Start()
	{
		// Passing the component keeps this object's whole GameObject across the scene load below.
		DontDestroyOnLoad(this);
		numberOfLoadedScenes = 0;
		scenes = new List<GameObject>(); 
		// The seed window loads first; checkSumSeed is set right after in the same call, before
		// any later frame can read it.
		SceneManager.LoadScene("InputSeedWindow");
		checkSumSeed = -1; 
	}
	
	/// <summary>
	///  Nastaví finální křídlo s místnostmi.
	/// </summary>
	public void SetFinalWing(){ 
		// Throws if no HackerSeedShowInput is present in the loaded scenes.
		MainArray = FindObjectOfType<HackerSeedShowInput>().finalArrayOfRooms;
	}
	
	/// <summary>
	///  Získává finální křídlo s místnostmi.
	/// </summary>
	public Section[] GetFinalWing(){ 
		return MainArray;
	}

	/// <summary>
	///  Getter přidaných načtených scén.
	/// </summary>
	public List<GameObject> GetScenes(){
		return scenes;
	}
	
	/// <summary>
	///  Přidá načtenou scénu a zvýší jejich počet.
	/// </summary>
	/// <param name="newScene">Nová načtená scéna.</param>
	public void AddScene(GameObject newScene){ 
		scenes.Add(newScene);
		// The count goes up with every AddScene, so it matches scenes.Count only while nothing
		// else changes it.
		numberOfLoadedScenes++;
	}
	
	/// <summary>
	///  Getter kontrolního součtu seedu.
	/// </summary>
	public float GetSeedCheck(){
		return checkSumSeed;
	}
	
	/// <summary>
	///  Setter kontrolního součtu seedu.
	/// </summary>
	public void SetSeedCheck(float number){
		checkSumSeed = number;
	}
}
