/*
 * Drives the first tutorial room's on-screen hint through two latched steps. Start hides the
 * panels and calls CheckRotation every half second. Update rotates the labyrinth every frame and,
 * while the root collider is off, shows the hint and moves it to the spot for the current step.
 * Step 1 latches once the camera has turned far enough, step 2 latches once the win panel has
 * appeared, and getRoomComplete reports step 2.
 */
using UnityEngine;

public class TutorialControlRoom1 : MonoBehaviour
{

    public GameObject Labyrinth; // labyrinth
    public GameObject root; // root of the scene
    private BoxCollider rootCollider; // its collider
    public GameObject cubePanelRotate; // hints when rotating the scene
    private HackerSceneView HackerSceneViewScript; // needed for rotating
    public GameObject winPanel; // pop up when game completed
    public GameObject ControlsHint; // hint on where to look for controls
    private bool step1Complete; // things can change during the game, BUT these tutorial stages cannot be reversed
    private bool step2Complete;
    public GameObject tutorManual;

    void Start ()
	{
        rootCollider = root.GetComponent<BoxCollider>();
        winPanel.SetActive(false);
        ControlsHint.SetActive(false);
        cubePanelRotate.SetActive(false);
        step1Complete = false;
        step2Complete = false;
        HackerSceneViewScript = FindObjectOfType<HackerSceneView>();
        this.InvokeRepeating("CheckRotation", 0.5f, 0.5f);
    }
	
	void Update ()
	{
        LabyrinthGeneration.RotateLabyrinths(Labyrinth, HackerSceneViewScript.GetManualIsActive(), rootCollider, 1);
        if (!rootCollider.enabled)
        {
            cubePanelRotate.SetActive(true);
            ControlsHint.SetActive(true);


            if (!step1Complete)
            {
                ControlsHint.transform.position = new Vector3(Screen.width * 0.75f, Screen.height * 0.3f, 0);
                // Subtracting 2·sin(4t) makes the hint sway up to 2 units left and right,
                // completing one cycle about every 1.57 seconds.
                ControlsHint.transform.position -= new Vector3(2.0f * Mathf.Sin(Time.time * 4.0f), 0, 0);
            }

            if (step1Complete)
            {
                ControlsHint.transform.position = new Vector3(Screen.width * 0.2f, Screen.height * 0.42f, 0);
                ControlsHint.transform.position -= new Vector3(2.0f * Mathf.Sin(Time.time * 4.0f), 0, 0);
            }

            // Because step2Complete latches here, this branch stays on even after OnHidePanelClick
            // closes the win panel.
            if (winPanel.activeSelf || step2Complete)
            {
                step2Complete = true;
                ControlsHint.transform.rotation = Quaternion.Euler(0, 0, -90);
                ControlsHint.transform.position = new Vector3(Screen.width * 0.05f, Screen.height * 0.76f, 0);
                ControlsHint.transform.position -= new Vector3(0, 2.0f * Mathf.Sin(Time.time * 4.0f), 0);
            }
        }
        else
        {
            cubePanelRotate.SetActive(false);
            ControlsHint.SetActive(false);
        }
    }

    public void OnHidePanelClick()
    {
        winPanel.SetActive(false);
    }

    public bool getRoomComplete()
    {
        return step2Complete;
    }

    private void CheckRotation()
    {
        // This is the quaternion's y component, not an angle. For a pure yaw it equals
        // sin(angle/2), so 0.85 means a turn of about 116 degrees in either direction.
        float currRotation = Camera.main.transform.rotation.y;
        if (!step2Complete)
        {
            if (currRotation >= 0.85f || currRotation <= -0.85f)
            {
                step1Complete = true;
                ControlsHint.transform.rotation = Quaternion.Euler(0, 0, 0);
                // Polling stops here, so step 1 is set only once and is never reset.
                this.CancelInvoke("CheckRotation");
            }
        }
    }
}
