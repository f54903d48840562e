/*
 * Button handlers that replace the current scene with the agent menu or the hacker menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuControl : MonoBehaviour {

	public void OnAgentClick()
	{
		SceneManager.LoadScene("MainMenuAgent");
	}

	public void OnHackerClick()
	{
		SceneManager.LoadScene("HackerMenu");
	}

}
