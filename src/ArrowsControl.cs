using UnityEngine;

/// <summary>
///  Řídí šipky ke vstupní desce.
/// </summary>
public class ArrowsControl : MonoBehaviour {

	/// <summary>
	///  Uřčuje, kterou šipkou je host. Pokud není Right, je zapojena levá šipka.
	/// </summary>
	public bool isRight;
	/// <summary>
	///  Třída řídící vstupní desku skrz šipky.
	/// </summary>
	private InputBoardScript control;

	/// <summary>
	///  Metoda Start
	/// </summary>
	private void Start(){
		// The controlled InputBoardScript must sit on this arrow or one of its parents.
		control = GetComponentInParent<InputBoardScript>();
	}

	/// <summary>
	///  Metoda zachytávající kliknutí na objekt.
	/// </summary>
	private void OnMouseDown(){
		if(isRight){
			// isRight false means the arrow steps back through the symbols.
			control.Next();
		}
		else{
			control.Previous();
		}
	}
}
