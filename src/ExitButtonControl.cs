using UnityEngine;

/// <summary>
///  Logika tlačítka z místnosti výberu misí.
/// </summary>
public class ExitButtonControl : MonoBehaviour {
	
	/// <summary>
	///  Gameobject metoda, povolující změnu barvy.
	/// </summary>
	private Renderer objectsRenderer;
	
	/// <summary>
	///  Komoponenta starající se o výběr misí.
	/// </summary>
	public AgentControl control;
	
	/// <summary>
	///  Vstupní metoda.
	/// </summary>
	private void Start() {
		objectsRenderer = gameObject.GetComponent<Renderer>();
	}

	/// <summary>
	///  Zapček na kliknutí na tlačítko.
	/// </summary>
	private void OnMouseDown(){
		control.OpenMenu();
	}

	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseEnter(){
		// Enter multiplies by 5 and exit divides by 5; unlike the other buttons there is no active
		// check.
		objectsRenderer.material.color *= 5;
	}

	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseExit(){
		objectsRenderer.material.color /= 5;
	}
}
