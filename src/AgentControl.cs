using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
///  Menu agenta: výběr slotu pro ukládání, vstup do haly, tutoriál a návrat z haly do menu.
/// </summary>
public class AgentControl : MonoBehaviour {

	/// <summary>
	///  Vrátí agenta z haly do menu agenta.
	/// </summary>
	public void OpenMenu() {
		SceneManager.LoadScene("MainMenuAgent");
	}

	/// <summary>
	///  Nastaví zvolený slot a vstoupí do haly.
	/// </summary>
	/// <param name="slot">Název slotu, např. "Slot0".</param>
	public void ChooseSlot(string slot) {
		GameData.instance.SetSlot(slot);
		SceneManager.LoadScene("HQ");
	}

	/// <summary>
	///  Spustí tutoriál agenta.
	/// </summary>
	public void StartTutorial() {
		SceneManager.LoadScene("Tutorial");
	}
}
