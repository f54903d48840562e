using UnityEngine;

/// <summary>
///  Třída řídící tlačítko velké červené tlačítko - v tutoriálu.
/// </summary>
public class TutorialBigRedButton : MonoBehaviour {
	
	/// <summary>
	///  Dveře do místnosti.
	/// </summary>
	public GameObject door;
	
	/// <summary>
	///  Panely se symboly.
	/// </summary>
	public GameObject[] symbols;
	
	/// <summary>
	///  Nápis, který se zobrazí po kliknutí na první tlačítko.
	/// </summary>
	public GameObject sign1;
	
	/// <summary>
	///  Reference na gameObject umožůující měnit jeho barvu (tlačítkem).
	/// </summary>
	private Renderer objectsRenderer;
	
	/// <summary>
	///  Dekorativní oranžová barva pro tlačítko.
	/// </summary>
	Color orange = new Color(1f,0.7f,0f) * 2;
	
	/// <summary>
	///  Pravda, pokud je tlačíkko ve scéně první, a má jinou mehaniku.
	/// </summary>
	public bool firstButton = false;

	/// <summary>
	///  Vstupní metoda.
	/// </summary>
	private void Start () {
		// Reading material creates a copy, so colour changes affect only this button.
		objectsRenderer = gameObject.GetComponent<Renderer>();
	}
	
	/// <summary>
	///  Při kliknutí se otevřou dveře, první tlačítko navíc zobrazí symboly a nápis.
	/// </summary>
	private void OnMouseDown(){
		//Pokud je první, má jinou mechaniku než ta další.
		if(firstButton){
			// The first button shows the symbols and sign as well as opening the door.
			objectsRenderer.material.color = orange;
			foreach (GameObject symbol in symbols) {
				symbol.SetActive(true);
			}
			door.SetActive(false);
			sign1.SetActive(true);
		}
		else{
			objectsRenderer.material.color = Color.green;
			door.SetActive(false);
		}
	}
	
	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseEnter(){
		// Doubling on enter and halving on exit also applies after a click, scaling the new
		// colour.
		objectsRenderer.material.color *= 2;
	}
	
	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseExit(){
		objectsRenderer.material.color /= 2;
		
	}
}
