using UnityEngine;
using System.Collections;

/// <summary>
///  Zajištuje validaci, zda byl vložen správný objekt, pro otevření dveří v tutoriálu.
/// </summary>
public class TutorialValidator : MonoBehaviour {
	
	/// <summary>
	///  Materiál pro správný objekt.
	/// </summary>
	public Material valid;
	
	/// <summary>
	///  Materiál pro nesprávný objekte a pro krátkou dobu po chybě.
	/// </summary>
	public Material invalid;
	
	/// <summary>
	///  Texty s tipy čtvrté části tutoriálu.
	/// </summary>
	public GameObject tutorialPart4Texts;
	
	/// <summary>
	///  Velké červené tlačítko v tutoriálu.
	/// </summary>
	public GameObject BigRedButton;
	
	/// <summary>
	///  Texty páté části tutoriálu.
	/// </summary>
	public GameObject tutorialPart5;
	
	/// <summary>
	///  Dveře do místnosti.
	/// </summary>
	public GameObject door;
	
	/// <summary>
	///  Části validačního pole.
	/// </summary>
	public Renderer[] validationObjects;
	
	/// <summary>
	///  Komponenta umožůující měnit materiál objektu.
	/// </summary>
	private Renderer objectsRenderer;
	
	/// <summary>
	///  Uchovávání stavu materiálu původního.
	/// </summary>
	private Material normal;
	
	/// <summary>
	///  Vstupní metoda
	/// </summary>
	private void Start () {
		objectsRenderer = gameObject.GetComponent<Renderer>();
		// Keeps the starting material so LockedTime can restore it after a wrong cube.
		normal = objectsRenderer.material;
	}

	/// <summary>
	///  Metoda Trigeru
	/// </summary>
	/// <param name="other">Objekt, který vstoupil do triggeru.</param>
	private void OnTriggerEnter(Collider other) {
		// Matching is by exact object name; only "TrueCube" and "FalseCube" react, anything else
		// is ignored.
		if(other.name.Equals("TrueCube")){
			gameObject.GetComponent<Renderer>().material = valid;
			Collider thisCollider = GetComponent<Collider>();
			// Switching off the collider ends validation after the first success.
			thisCollider.enabled = false;
			
			//Přechodn na další sekvenci tutoriálu.
			tutorialPart5.SetActive(true);
			tutorialPart4Texts.SetActive(false);
			BigRedButton.SetActive(false);
			door.SetActive(false);
			MarkGreen();
		}
		else if(other.name.Equals("FalseCube")){
			// The coroutine is started by name, so renaming LockedTime breaks it silently.
			StartCoroutine("LockedTime");
		}
	}
	
	/// <summary>
	///  Kromě správného objektu jsou i části validačního pole viditelně označeny jako dokončené.
	/// </summary>
	private void MarkGreen() {
		//Všechny části dostanou zelenou barvu.
		foreach (Renderer validationObject in validationObjects) {
			validationObject.material.color = Color.green;
		}
	}
	
	/// <summary>
	///  Pokud je objekt nesprávný, zakáže se jeho validace na limitovaný čas a jeho materiál se nastaví jako invalid.
	/// </summary>
	private IEnumerator LockedTime() {
		
		//Vytvoří se příslušnáproměnná...
		int lockTime = 2;
		
		//...deaktivuje collider...
		Collider collider = GetComponent<Collider>();
		// With the collider off, more wrong cubes cannot restart the lock during the two seconds.
		collider.enabled = false;
		
		//...nastaví se materiál...
		objectsRenderer.material = invalid;
		
		//...po čas určený lockTime.
		while (lockTime>0){
			lockTime--;
			yield return new WaitForSeconds(1);
		}
		
		//Po určitém čase se vrátí původní materiál...
		objectsRenderer.material = normal;
		
		//...a znovu se aktivuje collider.
		collider.enabled = true;
	} 
}
