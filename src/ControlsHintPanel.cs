/*
 * Shows a controls hint panel, hiding it at start for players who are out of tutorial mode and
 * already have points, and lets a button toggle it.
 */
using UnityEngine;

public class ControlsHintPanel : MonoBehaviour
{
    public GameObject panelWithControls;

    void Start()
    {
        PlayerInfoControl player = FindObjectOfType<PlayerInfoControl>();

        // New players and tutorial players keep the panel in whatever state the scene set up.
        if (!player.GetTutorialMode() && (player.GetPlayersScore() > 0))
        {
            panelWithControls.SetActive(false);
        }
    }

    public void OnPanelButtonClick()
    {
        if (panelWithControls.activeSelf)
        {
            panelWithControls.SetActive(false);
        } else
        {
            panelWithControls.SetActive(true);
        }
    }
}
