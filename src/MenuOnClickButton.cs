using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuOnClickButton : MonoBehaviour
{
    public GameObject MenuPanel;
    public GameObject LoadPanel;

    // Start is called before the first frame update
    private void Start()
    {
        MenuPanel.SetActive(true);
        LoadPanel.SetActive(false);
    }
    /// <summary>
    /// on "cancel" click activate menu panel and deactivate load panel
    /// </summary>
    public void OnCancel()
    {
        LoadPanel.SetActive(false);
        MenuPanel.SetActive(true);
    }
    /// <summary>
    /// onclick activate load panel and deactivate menu panel
    /// </summary>
    public void LoadGame()
    {
        LoadPanel.SetActive(true);
        MenuPanel.SetActive(false);
    }

    /// <summary>
    /// Tutorial can be accessed without saved file, so no need to wait 
    /// </summary>
    public void TutorialLoad()
    {
        // Tutorial mode must be set before loading, because LoadPlayerInfo already switches to
        // HackerMain.
        FindObjectOfType<PlayerInfoControl>().SetTutorialMode(true);
        FindObjectOfType<PlayerInfoControl>().LoadPlayerInfo("TutorialPlayer");
        // This repeats the scene load that LoadPlayerInfo has just requested.
        SceneManager.LoadScene("HackerMain");
    }
    /// <summary>
    /// Back to main menu
    /// </summary>
    public void GoToMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
    /// <summary>
    /// quit app
    /// </summary>
    public void QuitGame()
    {
        Application.Quit();
    }

}
