using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
///  Řídí, jaký scénář místonsti 4 bude použitý.
/// </summary>
public class ObjectPlacingControl : MonoBehaviour {
	
	/// <summary>
	///  Generátory zdí místnosti
	/// </summary>
	public WallGeneration[] walls;
	
	/// <summary>
	///  Řídí odemčení dveří, pokud je vložen správný objekt
	/// </summary>
	public ValidationObjectPlacing validation;
	
	/// <summary>
	///  Kostky, ze kterých hráč vkládá jednu jako správný objekt.
	/// </summary>
	public DragDrop[] cubes;

	/// <summary>
	///  Počet místností v křídle, nastavený scénou.
	/// </summary>
	public int numberOfRooms;

	/// <summary>
	///  Index této místnosti v křídle, nastavený scénou.
	/// </summary>
	public int roomNumber;

	/// <summary>
	///  Barva správného objektu
	/// </summary>
	private Color solution;

	/// <summary>
	///  Proměnné barvy, ze kterých se vybírají barvy objektů z místnosti.
	/// </summary>
	private Color[] possibleColors = {Color.cyan, new Color(1f,0f,0.1f), Color.green, Color.yellow, new Color(1f,0.53f,0.28f), new Color(0.9f,0.45f,0.88f), new Color(0.5f,0.5f,0.5f)};

	/// <summary>
	///  Vstupní metoda. Počká jeden snímek, než každá WallGeneration ve svém Start vytvoří svou množinu, a nastaví scénář.
	/// </summary>
	private IEnumerator Start(){
		yield return null;
		SetLevel(numberOfRooms, roomNumber);
	}

	/// <summary>
	///  Nastaví scénář místnosti 4 
	/// </summary>
	/// <param name="numberOfRooms">Počet místností.</param>
	/// <param name="roomNumber">Index aktuální místnosti.</param>
	public void SetLevel(int numberOfRooms, int roomNumber){
		HashSet<int> chosenColors = new HashSet<int>();
		int randomColor;
		while(true){
			// Draws until four distinct indices are collected; duplicates are ignored by the set,
			// so possibleColors needs at least four entries or the loop never ends.
			randomColor = Random.Range(0,possibleColors.Length);
			chosenColors.Add(randomColor);
			if(chosenColors.Count == 4){
				// The fourth newly drawn colour is the starting solution before the difficulty
				// pass below may replace it.
				solution = possibleColors[randomColor];		//nastavení defaultní pomocí
				break;
			}
		}
		int j = 0;
		Color c;
		// Iteration order of the HashSet decides which cube gets which colour; cubes must hold at
		// least four elements.
		foreach (int i in chosenColors){
			c = possibleColors[i];

			//Nastavení barev kostek
			cubes[j].UpdateColor(c);
			j++;
			 
			//Nastavení obtížnosti
			if(roomNumber % 2 == 1 && c.g > solution.g){
				solution = c;
			}
			else if (roomNumber % 2 == 0 && c.b < solution.b){
				solution = c;
			}
		}
		
		//Nastavení stěn a kontrolora
		validation.SetSolution(solution);
		for (int i = 0; i < walls.Length; i++){
			walls[i].Generate();	
		}
	}
}
