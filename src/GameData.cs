using UnityEngine;


/// <summary>
///  Uchovává informace o stavu dosavadním průchodu aplikace. Na scéně objekty GameData. Třída je singleton, kde je dostupná zvnějšku skrze instanci.
/// </summary>
public class GameData : MonoBehaviour{
	/// <summary>
	///  Singleton objekt GameData.
	/// </summary>
	public static GameData instance;

	/// <summary>
	///  Aktuálně zvolené slot, pro ukládání. Ovlivňuje UI a startovací skript panelu s misemi.
	/// </summary>
	public string chosenslot;

	/// <summary>
	///  Awake method.
	/// </summary>
	private void Awake() {
		// The first GameData keeps itself across scene loads; later ones are removed.
		if (!instance) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else if(instance != null) {
			// Destroy(this) removes only the component, so a duplicate's GameObject remains in the
			// scene.
			Destroy(this);
		}
	}
	
	/// <summary>
	///  Metoda nastaví aktuální slot.
	/// </summary>
	/// <param name="fileName">Název slotu.</param>
	internal void SetSlot(string fileName)
	{
		chosenslot = fileName;
	}
}
