/*
 * Entering the trigger hides this goal and opens the first room's win panel, which the room script
 * then latches as complete.
 */
using UnityEngine;

public class TutorialRoom1Goal : MonoBehaviour {
    
    void OnTriggerEnter()
    {
        gameObject.SetActive(false);
        FindObjectOfType<TutorialControlRoom1>().winPanel.SetActive(true);
    }
}
