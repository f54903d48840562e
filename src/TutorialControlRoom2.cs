/*
 * Guides the hint in the second tutorial room while the root collider is off. The hint first sways
 * near the lower right, then points from the top right once the camera has turned far enough, and
 * finally bobs near the top middle after the manual has been opened. CheckManual2 checks the
 * manual every half second and latches manualClicked, which getManualWasActive exposes.
 */
using UnityEngine;

public class TutorialControlRoom2 : MonoBehaviour {

    public GameObject root; // root of the scene
    public GameObject floor; // for the 2nd room
    private Collider rootCollider; // collider to know when scene rotation is on/off
    private GameObject controlInfoPanel; // panel where it explains how to solve the puzzle
    public GameObject ControlsHint; // ui symbol explaining where to look 
    public GameObject tutorManual;
    private bool manualClicked; // to know if available manual was opened by the player
    private bool step1comlete;

    void Start () {
        ControlsHint.SetActive(false);
        rootCollider = root.GetComponent<Collider>();
        controlInfoPanel = FindObjectOfType<ControlsHintPanel>().panelWithControls;
        step1comlete = false;
        manualClicked = false;
        this.InvokeRepeating("CheckManual2", 0.5f, 0.5f);
    }
    
    void Update () {
        if (!rootCollider.enabled)
        {
            ControlsHint.SetActive(true);

            if (!manualClicked)
            {
                float currRotation = Camera.main.transform.rotation.y;
                // Both thresholds are tested against the quaternion's y component. Once either is
                // crossed, step1comlete keeps the top-right position even if the camera turns
                // back.
                if (step1comlete || (currRotation >= 0.76) || (currRotation <= -0.79))
                {
                    ControlsHint.transform.position = new Vector3(Screen.width * 0.95f, Screen.height * 0.76f, 0);
                    ControlsHint.transform.position -= new Vector3(0, 2.0f * Mathf.Sin(Time.time * 4.0f), 0);
                    ControlsHint.transform.rotation = Quaternion.Euler(0, 0, -90);
                    step1comlete = true;
                }
                else
                {
                    ControlsHint.transform.position = new Vector3(Screen.width * 0.75f, Screen.height * 0.3f, 0);
                    ControlsHint.transform.position -= new Vector3(2.0f * Mathf.Sin(Time.time * 4.0f), 0, 0);
                }
            }
            else
            {
                // After the manual has been opened, this position replaces both earlier ones. The
                // -90 degree rotation for it is set once by CheckManual2.
                ControlsHint.transform.position = new Vector3(Screen.width * 0.76f, Screen.height * 0.76f, 0);
                ControlsHint.transform.position -= new Vector3(0, 2.0f * Mathf.Sin(Time.time * 4.0f), 0);
            }
        }
        else
        {
            ControlsHint.SetActive(false);
        }
    }

    private void CheckManual2()
    {
        if (tutorManual.activeSelf)
        {
            manualClicked = true;
            ControlsHint.transform.rotation = Quaternion.Euler(0, 0, -90);
            // Polling ends here, so manualClicked never goes back to false.
            this.CancelInvoke("CheckManual2");
        }
    }

    public bool getManualWasActive()
    {
        return manualClicked;
    }

}
