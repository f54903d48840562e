using UnityEngine;

/// <summary>
///  Trigger na dlaždici, která odešle informaci o dokončení místnosti.
/// </summary>
public class FinishTile : MonoBehaviour {

	/// <summary>
	///  Trigger posílající informaci o dokončení místnosti.
	/// </summary>
	public RoomFinished roomFinished;

	/// <summary>
	///  Generátor dlaždic, jehož dlaždice se po dokončení smažou.
	/// </summary>
	public TileGeneration tileGeneration;

	/// <summary>
	///  Metoda, která poté co se na triggeru objeví konzole s kódem tagem Player. Posílá informaci o tom, že konzole prošla kolorovými dlaždicemi a povolí místnost dokončit.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		
		// Pokud se trigger dotkne objektu s tagem Player, místnost je označena jako dokončená a všechny dlaždice se vymažou ve scéně.
		if(other.tag == "Player"){
			// Finished is reported before tiles are removed and the trigger disables itself, so
			// the goal counts only once.
			roomFinished.Finished();
			tileGeneration.RemoveTiles();
			gameObject.SetActive(false);
		}
	}
}
