/*
 * Shows the level panel at start outside tutorial mode and hides it with its button in the
 * tutorial; the public methods open and close it.
 */
using UnityEngine;

public class LevelControlHacker : MonoBehaviour
{
    public GameObject LevelsPanel; 
    public GameObject LevelButton;

    private void Start()
    {
        if (FindObjectOfType<PlayerInfoControl>().GetTutorialMode())
        {
            LevelsPanel.SetActive(false);
            LevelButton.SetActive(false);
        }
        else
        {
            LevelsPanel.SetActive(true);
            return;
        }

    }

    public void OnLevelClick()
    {
        LevelsPanel.SetActive(false);
    }

    public void ShowLevels()
    {
        
        LevelsPanel.SetActive(true);
    }
}
