using UnityEngine;

/// <summary>
///  Chování tlačítka ovládající bludiště.
/// </summary>
public class LabyrinthController : MonoBehaviour {

	/// <summary>
	///  Stěny bludiště
	/// </summary>
	public GameObject labyrinthWalls;

	/// <summary>
	///  Trigger oznamující dokončení místnosti
	/// </summary>
	public RoomFinished finish;
	
	/// <summary>
	///  Komponenta povolující měnit barvu tlačítka
	/// </summary>
	private Renderer objectsRenderer;

	/// <summary>
	///  Pravdvda, pokud je tlačítko stále aktivní. Tlačítko deaktivuje po kliknutí.
	/// </summary>
	private bool isActive = true;

	/// <summary>
	///  Vstupní metoda
	/// </summary>
	private void Start(){
		// The renderer is cached once, so every colour change below edits the same material
		// instance for this button.
		objectsRenderer = gameObject.GetComponent<Renderer>();
	}

	/// <summary>
	///  Po kliknutí tlačítko se stenami bludiště schová a trigger oznámí dokončení místnosti.
	/// </summary>
	private void OnMouseDown(){
		// After the first click isActive stays false, so further clicks and hover effects do
		// nothing and Finished is reported only once.
		if(isActive){
			objectsRenderer.material.color = Color.green;
			labyrinthWalls.SetActive(false);
			
			finish.Finished();
			isActive = false;
		}
		
	}

	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseEnter(){
		if(isActive){
			// Hover doubles the colour and exit halves it, so enter and exit must stay paired or
			// the colour drifts.
			objectsRenderer.material.color *= 2;
		}
	}

	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseExit(){
		if(isActive){
			objectsRenderer.material.color /= 2;
		}
		
	}
}
