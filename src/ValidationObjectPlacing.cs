using UnityEngine;
using System.Collections;

/// <summary>
///  Validuje zda je vložen správný objekt.
/// </summary>
public class ValidationObjectPlacing : MonoBehaviour {

	/// <summary>
	///  Trigger oznamující dokončení místnosti.
	/// </summary>
	public RoomFinished finished;
	
	/// <summary>
	///  Normální vzhled materiálu objektu.
	/// </summary>
	public Material normal;
	
	/// <summary>
	///  Materiál zobrazený při vložení správného objektu.
	/// </summary>
	public Material valid;
	
	/// <summary>
	///  Materiál zobrazený po zadání malého počtu nesprávných odpovědí.
	/// </summary>
	public Material locked;

	/// <summary>
	///  Barva správného řešení.
	/// </summary>
	private string solution;
	
	/// <summary>
	///  Komponenta povolující měnit materiál.
	/// </summary>
	private Renderer objRenderer;
	
	/// <summary>
	///  Číslo udávající, na jak dlouho je nastaven materiál locked.
	/// </summary>
	public int lockTime = 3;

	/// <summary>
	///  Vstupní metoda
	/// </summary>
	private void Start(){
		objRenderer = gameObject.GetComponent<Renderer>();
	}

	/// <summary>
	///  Nastaví barvu správného řešení.
	/// </summary>
	/// <param name="sol">Barva správného řešení.</param>
	public void SetSolution(Color sol){
		// The colour is compared as its ToString text, so the cube name must end with the same
		// Color.ToString output for a match.
		solution = sol.ToString();
	}

	/// <summary>
	///  Metoda TriggeruOnEnter
	/// </summary>
	/// <param name="other">Objekt pohybující se skrz trigger</param>
	private void OnTriggerEnter(Collider other){
		// Jméno objectu, který loto metoda chytila vypadá takto: Cube - <Náhodně vygenerovaná barva.toString()>
		if(other.name.StartsWith("Cube")){
			// Only objects whose name starts with "Cube" are judged; anything else passing through
			// is ignored.
			if(other.gameObject.name.EndsWith(solution)){
				objRenderer.material = valid;
				finished.Finished();
				
				//Odebrání schopnosti validovat
				Collider thisCollider = GetComponent<Collider>();
				// Disabling the collider stops any further cube from re-triggering Finished or
				// MistakeMade after success.
				thisCollider.enabled = false;
			}
			else{
				finished.MistakeMade();
				// The coroutine is started by name, so renaming LockedTime breaks it without a
				// compile error.
				StartCoroutine("LockedTime");
			}
		}
	}
	
	/// <summary>
	///  Korutina, která na chvíli deaktivuje materiál jinou barvou.
	/// </summary>
	private IEnumerator LockedTime(){
		
		// A local copy counts down so the public lockTime setting is not consumed between locks.
		int lockTime = this.lockTime;
		
		Collider collider = GetComponent<Collider>();
		// With the collider off, a second wrong cube cannot stack another lock or mistake during
		// the wait.
		collider.enabled = false;
		objRenderer.material = locked;
		while (lockTime>0){
			lockTime--;

			// Waits one second per step, so the lock lasts lockTime seconds; zero or less skips
			// the wait entirely.
			yield return new WaitForSeconds(1);
		}
		objRenderer.material = normal;
		collider.enabled = true;
	} 
}
