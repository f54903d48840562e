/*
 * Keeps a single tutorial instruction text in step with progress in the two rooms. Outside
 * tutorial mode, Start only hides the text. In tutorial mode it starts three polls: GetRoots waits
 * for both room colliders, and the two Check methods each set the text once their room's progress
 * flag turns true, then stop. Update shows or hides the text from the collider states only after
 * the colliders have been found.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialWindowManager : MonoBehaviour {

	public Text GoToThisSceneText; 
    private bool tutorialIsOn;
    private bool userWasInRoom_2;
    private bool userWasInRoom_1;
    private TutorialControlRoom2 tutorialRoom2;
    private TutorialControlRoom1 tutorialRoom1;
    public GameObject roomsParent;
    private BoxCollider colRoom2;
    private BoxCollider colRoom1;
    private bool rootsInitialized;

	void Start () {

        tutorialIsOn = FindObjectOfType<PlayerInfoControl>().GetTutorialMode();
        if (tutorialIsOn)
        {
			GoToThisSceneText.gameObject.SetActive (true);
			GoToThisSceneText.text = "Go to Room 1.";
            tutorialRoom2 = FindObjectOfType<TutorialControlRoom2>();
            tutorialRoom1 = FindObjectOfType<TutorialControlRoom1>();
            this.InvokeRepeating("CheckIfRoom2Seen", 0.5f, 1.0f);
            this.InvokeRepeating("CheckIfRoom1Seen", 0.5f, 1.0f);
            this.InvokeRepeating("GetRoots", 0.5f, 0.3f);
            rootsInitialized = false;
        }
        else
        {
			GoToThisSceneText.gameObject.SetActive (false);
        }
    }
	
	void Update () {
        if (rootsInitialized)
        {
            // When both colliders are enabled, neither room is currently open, so the prompt is
            // shown.
            if (colRoom1.enabled && colRoom2.enabled)
            {
				GoToThisSceneText.gameObject.SetActive(true);
            }
            else if (tutorialRoom1.getRoomComplete())
            {
				GoToThisSceneText.gameObject.SetActive(true);
				GoToThisSceneText.text = "Press 'End Mission'.";
            }
            else
            {
				GoToThisSceneText.gameObject.SetActive(false);
            }
        }
    }

    private void CheckIfRoom2Seen()
    {
        // Room 2 counts as seen once its manual has been opened. The text then depends on whether
        // room 1 is already complete.
        if (tutorialRoom2 != null && tutorialRoom2.getManualWasActive())
        {
            if (!tutorialRoom1.getRoomComplete())
            {
					GoToThisSceneText.text = "Go to Room 2.";
            }
            else
            {
					GoToThisSceneText.text = "Press 'End Mission'.";
            }
            this.CancelInvoke("CheckIfRoom2Seen");
        }
    }

    private void CheckIfRoom1Seen()
    {
        // Room 1 counts as done once its win panel has appeared.
        if (tutorialRoom1 != null && tutorialRoom1.getRoomComplete())
        {
            if (tutorialRoom2.getManualWasActive())
            {
					GoToThisSceneText.text = "Press 'End Mission'.";
            }
            else
            {
					GoToThisSceneText.text = "Go to Room 1.";
            }
            this.CancelInvoke("CheckIfRoom1Seen");
        }
    }

    private void GetRoots()
    {
        // Child 0 must be room 2 and child 1 must be room 1. This repeats every 0.3 seconds until
        // both colliders are found.
        colRoom2 = roomsParent.transform.GetChild(0).GetComponent<BoxCollider>();
        colRoom1 = roomsParent.transform.GetChild(1).GetComponent<BoxCollider>();
        if (colRoom1 != null && colRoom2 != null)
        {
            rootsInitialized = true;
            this.CancelInvoke("GetRoots");
        }
    }
}
