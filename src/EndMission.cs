/*
 * Switches between the mission-end panels. It hides the end-question, symbol, success and failure
 * panels, along with the rooms and the tagged canvas, in the combinations each step of finishing a
 * mission needs. The usual order is OnEndMissionPanelShow, then OnConfirmToEndMission (which stops
 * the Countdown), then OnCorrectSymbolSelection or OnWrongSymbolSelection from
 * CompleteMissionSymbols or Countdown. OnGoToInputSeedWindow then leaves the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndMission : MonoBehaviour
{
    public GameObject EndQuestionPanel;
    public GameObject CompleteMissionSymbolPanel;
    public GameObject SuccessPanel;
    public GameObject MissionFailedPanel;
    public GameObject rooms;
    private GameObject canvasForSymbolsInput;
    public Countdown countdown;
    public HackerSceneView HackerSceneViewScript;
    void Start()
    {
        EndQuestionPanel.SetActive(false);
        CompleteMissionSymbolPanel.SetActive(false);
        SuccessPanel.SetActive(false);
        MissionFailedPanel.SetActive(false);

        // The canvas is looked up once by its "Canvas" tag. Later calls deactivate it, and
        // inactive objects cannot be found by tag, so the reference must be kept.
        canvasForSymbolsInput = GameObject.FindGameObjectWithTag("Canvas");
    }

    /// <summary>
    /// Destroys the HackerMain object before changing scene. A finished tutorial clears tutorial
    /// mode and saves it, then loads HackerMenu; a real mission loads HackerMain again.
    /// </summary>
    public void OnGoToInputSeedWindow()
    {
        Transform hackerUIScripts = FindObjectOfType<HackerMain>().transform;
        Destroy(hackerUIScripts.gameObject);

        PlayerInfoControl player = FindObjectOfType<PlayerInfoControl>();
        if (player.GetTutorialMode())
        {
            player.SetTutorialMode(false);
            player.SavePlayerInfo();
            SceneManager.LoadScene("HackerMenu");
        } else
        {
            SceneManager.LoadScene("HackerMain");
        }

        
    }

    /// <summary>
    /// Hides the rooms and the room-view buttons while the end question is open.
    /// OnEndMissionPanelHide restores the same set.
    /// </summary>
    public void OnEndMissionPanelShow()
    {
        canvasForSymbolsInput.SetActive(false);
        rooms.SetActive(false);
        EndQuestionPanel.SetActive(true);
        HackerSceneViewScript.EscapeButton.gameObject.SetActive(false);
        HackerSceneViewScript.manual.gameObject.SetActive(false);
    }

    public void OnEndMissionPanelHide()
    {
        EndQuestionPanel.SetActive(false);
        rooms.SetActive(true);
        canvasForSymbolsInput.SetActive(true);
        HackerSceneViewScript.EscapeButton.gameObject.SetActive(true);
        HackerSceneViewScript.manual.gameObject.SetActive(true);
    }

    /// <summary>
    /// Stopping the countdown here fixes the time left that CompleteMissionSymbols reads for the
    /// bonus.
    /// </summary>
    public void OnConfirmToEndMission()
    {
        EndQuestionPanel.SetActive(false);
        CompleteMissionSymbolPanel.SetActive(true);

        countdown.StopCountdown();
    }

    public void OnCorrectSymbolSelection()
    {
        CompleteMissionSymbolPanel.SetActive(false);
        SuccessPanel.SetActive(true);
    }

    /// <summary>
    /// Also reached from Countdown when time runs out, so the rooms and canvas may already be
    /// hidden.
    /// </summary>
    public void OnWrongSymbolSelection()
    {
        rooms.SetActive(false);
        canvasForSymbolsInput.SetActive(false); 
        CompleteMissionSymbolPanel.SetActive(false);
        MissionFailedPanel.SetActive(true);
    }
    
}
