using UnityEngine;

/// <summary>
///  Definuje cestu do dlaždice, zda dlaždice je důležitá pro místonst a zda je velmi nebezpečná
/// </summary>
public class TileControl : MonoBehaviour {

	/// <summary>
	///  Kontrolor.
	/// </summary>
	private TileGeneration control;
	
	/// <summary>
	///  Material dlaždice.
	/// </summary>
	private Material tileMaterial;

	/// <summary>
	///  Pravda, pokud je dlaždice nebezpečná. 
	/// </summary>
	private bool dangerous = true;
	
	/// <summary>
	///  Vstupní metoda.
	/// </summary>
	private void Start () {	
		// Reading material creates this tile's own copy, so brightening one tile leaves the others
		// unchanged.
		tileMaterial = GetComponent<Renderer>().material;
		control = GetComponentInParent<TileGeneration>();
	}

	/// <summary>
	///  Trigger metoda
	/// </summary>
	/// <param name="other">Collider.</param>
	private void OnTriggerEnter(Collider other) {
		
		//Pokud hráč vejde na dlaždici a je nebezpečná, hráč zemře.
		if(other.tag == "Player"){
			// Stepping on any non-safe tile reports death at once; tiles start dangerous until
			// SetDanger(false) is called.
			if (dangerous) {
				control.PlayerDied();
			}
			else {
				//Zvýrazní barvu při vstupu hráče.
				tileMaterial.color *= 6;
			}
		}
	}
	
	
	/// <summary>
	///  Trigger metoda.
	/// </summary>
	/// <param name="other">Collider</param>
	private void OnTriggerExit(Collider other) {
		//Při odchodu vrátí původní barvu.
		if(other.tag == "Player"){
			// Divides by the same factor 6 as entering; on a dangerous tile the colour was never
			// multiplied, so leaving darkens it.
			tileMaterial.color /= 6;
		}
	}
	
	/// <summary>
	///  Nastavení zda je dlaždice nebezpečná. 
	/// </summary>
	/// <param name="dangerous">Pravda, pokud dlaždice je nebezpečná</param>
	public void SetDanger(bool dangerous){
		this.dangerous = dangerous;
	}
}
