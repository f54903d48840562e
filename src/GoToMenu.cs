using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
///  V režimu hackera poslouží jako tlačítko pro build jednu úroveň zpátky - vrátí se do screenu hacker a zahájí novou hru.
/// </summary>
public class GoToMenu : MonoBehaviour {
    
	/// <summary>
    ///  Kliknutí na tlačítko.
    /// </summary>
    public void OnMenuButtonClick(){
	    
	    //Reference na objekt PlayerInfoControl.
        GameObject playerInfoObject = FindObjectOfType<PlayerInfoControl>().gameObject;
        
        //Zrušení window singletonů, aby při dalším spuštění mohly být vytvořeny nové.
        Destroy(FindObjectOfType<PlayerInfoControl>());
        // Destroying the GameObject removes the PlayerInfoControl too, so a fresh one can be
        // created next time.
        Destroy(playerInfoObject);
        Destroy(FindObjectOfType<HackerMain>().gameObject);

        //Načtení menu.
        SceneManager.LoadScene("HackerMenu");
    }
}
