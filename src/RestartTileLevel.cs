using UnityEngine;

/// <summary>
///  Trigger zajištující, že pokud se konzole s kódem dostane do dlaždice, že se znovu vygenerují dlaždice.
/// </summary>
public class RestartTileLevel : MonoBehaviour {

	/// <summary>
	///  Kontrolor dlaždic místnosti 5.
	/// </summary>
	public TileGeneration tileControl;

	/// <summary>
	///  OnTrigger metoda
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		// Only the Player tag restarts the tiles; other objects pass through.
		if(other.tag == "Player"){
			tileControl.Restart();
		}
	}
}
