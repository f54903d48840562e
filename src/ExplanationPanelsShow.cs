/*
 * Swaps two explanation panels on hover: entering shows the antivirus panel instead of the scheme
 * panel, and leaving shows the scheme panel again.
 */
using UnityEngine;

public class ExplanationPanelsShow : MonoBehaviour {

    public GameObject ExplainPanelAntivirus;
    public GameObject ExplainPanelScheme;

    public void OnPointerEnter()
    {
        ExplainPanelScheme.SetActive(false);
        ExplainPanelAntivirus.SetActive(true);
    }

    public void OnPointerExit()
    {
        // Without this check, an exit with no matching enter would show the scheme panel.
        if (ExplainPanelAntivirus.activeSelf)
        {
            ExplainPanelScheme.SetActive(true);
            ExplainPanelAntivirus.SetActive(false);
        }
    }
}
