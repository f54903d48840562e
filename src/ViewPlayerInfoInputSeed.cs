/*
 * Shows the player's name and score from the persistent PlayerInfoControl, or just a tutorial
 * label; refreshed at start and after each purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewPlayerInfoInputSeed : MonoBehaviour
{
    public Text PlayerNameText;
    public Text PlayerInfoSavedPoints;

    PlayerInfoControl playerInfoScript;

    private void Start()
    {
        UpdateScoreView();
    }

    /// <summary>
    /// Update player's score after buying something 
    /// </summary>
    public void UpdateScoreView()
    {
        // Looked up on every call; in tutorial mode the score text is left as it is.
        playerInfoScript = FindObjectOfType<PlayerInfoControl>();
        if (!playerInfoScript.GetTutorialMode())
        {
            PlayerNameText.text = playerInfoScript.GetPlayersName();
            PlayerInfoSavedPoints.text = "Score: " + playerInfoScript.GetPlayersScore();
        }
        else
        {
            PlayerNameText.text = "Tutorial Mode";
        }
    }
}
