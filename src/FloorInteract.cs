/*
 * While the mouse is over the floor it glows in its own base color, unless the input panel is open
 * or the manual is active; leaving always sets the glow to black.
 */
using UnityEngine;

public class FloorInteract : MonoBehaviour
{    
    private Color floorColor;
    Material floorMaterial;
    public GameObject InputPanel;
    private HackerSceneView manualInfo;
    private bool manualIsActive;

    public void Start()
    {
        floorMaterial = GetComponent<Renderer>().material;    
        // The base color is cached once, so the hover glow reuses the floor's original color.
        floorColor = floorMaterial.color;
        manualInfo = FindObjectOfType<HackerSceneView>();
}

    private void OnMouseEnter()
    {
        manualIsActive = manualInfo.GetManualIsActive();
        if (!InputPanel.activeSelf && !manualIsActive)
        {
            floorMaterial.EnableKeyword("_EMISSION");
            floorMaterial.SetColor("_EmissionColor", floorColor);
        }
    }

    private void OnMouseExit()
    {
        floorMaterial.EnableKeyword("_EMISSION");
        floorMaterial.SetColor("_EmissionColor", Color.black);
    }
}
