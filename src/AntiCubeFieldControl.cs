using UnityEngine;

/// <summary>
///  Ovlivňuje kostky ve místnosti 4 - teleport pokud kostka spadne do "kouře" na podlaze.
/// </summary>
public class AntiCubeFieldControl : MonoBehaviour {

	/// <summary>
	///  Gameobject, kam se má kostka teleportovat.
	/// </summary>
	public Transform restartSpot;

	/// <summary>
	///  Trigger metoda, na objekty padající do "kouře"
	/// </summary>
	public void OnTriggerEnter(Collider other) {
		
		//Pokud se něco s tagem Object srazí s colliderem, je telerpotován na určené místo.
		if(other.tag == "Object"){
			
			//gameObject je gameObject kterého colider ovlivňuje (srazky mezi colliderami skriptu se nepočítají).
			other.gameObject.transform.position = restartSpot.position;
		}
	}
}
