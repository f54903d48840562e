using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
///  Zajištuje chování tlačítka, teleportujícího hráče do haly po dokončení tutoriálu.
/// </summary>
public class TutorialTeleport : MonoBehaviour {
	
	/// <summary>
	///  Gameobject metoda, povolující změnu barvy tlačítka po najetí myší.
	/// </summary>
	private Renderer objectsRenderer;
	
	/// <summary>
	///  Vstupní metoda.
	/// </summary>
	private void Start () {
		objectsRenderer = gameObject.GetComponent<Renderer>();
	}
	
	/// <summary>
	///  Načte haly po kliknutí na tlačítko.
	/// </summary>
	private void OnMouseDown(){
		// Loads the hub scene by name, which must be included in the build.
		SceneManager.LoadScene("HQ");
	}
	
	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseEnter(){
		// Enter doubles and exit halves the colour, so they must stay paired.
		objectsRenderer.material.color *= 2;
	}
	
	/// <summary>
	///  Hover efekt.
	/// </summary>
	private void OnMouseExit(){
		objectsRenderer.material.color /= 2;
	}
}
