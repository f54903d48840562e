/*
 * Runs the overview of the loaded rooms and the close view of one room. Start takes the room list
 * from HackerMain and records the camera's starting pose. Each frame in the overview, Update
 * raycasts from the mouse to show an arrow and room number under the hovered room, and a mouse
 * release zooms into it. ShowClickedScene hides the other rooms, moves the camera and wires the
 * manual button to that room's manual. GoBackToWholeView, reached by Escape or by calling it
 * directly, restores the camera, all the rooms and the buttons. Other scripts read the view state
 * through the getters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HackerSceneView : MonoBehaviour
{
    private HackerMain MainHackerScene;

    /// <summary>
    /// Rooms in the order HackerMain returns them. Positions in this list give the room numbers and
    /// ClickedSceneIndex.
    /// </summary>
    private List<GameObject> Scenes;
    private bool closerViewActive;
    private GameObject ClickedScene;
    public GameObject parentOfScenes;
    public Canvas mainCanvas;

    private float initZoom;
    private Vector3 orPosCamera;
    private Quaternion orRotCamera;

    [Header("Buttons")]
    public Button manual;
    /// <summary>
    /// Index of the room in close view, or -1 in the overview.
    /// </summary>
    private int ClickedSceneIndex = -1;
    /// <summary>
    /// The close-viewed room's child tagged "Manual". It stays set after leaving the room.
    /// </summary>
    private GameObject manualObject;
    public Button EscapeButton;

    [Header("Scene selection - Arrow")]
    public GameObject roomSelectionInfo;
    private GameObject highlightedRoom;
    public Text TextInfoNumber;
    public GameObject ControlInfoPanel;

    [Header("General Light")]
    public GameObject LightForWholeLevelView;


    void Start()
    {
        MainHackerScene = FindObjectOfType<HackerMain>();
        Scenes = MainHackerScene.GetScenes();

        initZoom = Camera.main.fieldOfView;
        Camera.main.transform.LookAt(parentOfScenes.transform);        
        orPosCamera = Camera.main.transform.position;        
        orRotCamera = Camera.main.transform.rotation;

        manual.interactable = false;
        EscapeButton.interactable = false;

        roomSelectionInfo.SetActive(false);
        TextInfoNumber.gameObject.SetActive(false);

        ControlInfoPanel.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        // Hover and click only work in the overview. In close view the arrow and label are hidden
        // every frame.
        if (Physics.Raycast(ray, out hitInfo) && (!closerViewActive))
        {
            //Find the object that represent the one you hit with the ray using Raycast
            //and change some of it's attributes
            highlightedRoom = hitInfo.transform.gameObject;
            ShowUserSelectionInfo(highlightedRoom);

            //if user clicks on this object change view:
            if (Input.GetMouseButtonUp(0))
            {
                ClickedScene = hitInfo.transform.gameObject;
                ShowClickedScene();
            }
        }
        else
        {
            roomSelectionInfo.SetActive(false);
            TextInfoNumber.gameObject.SetActive(false);
        }

        //User can go back to the whole view by pressing escape
        if (Input.GetKeyDown(KeyCode.Escape) && closerViewActive)
        {
            GoBackToWholeView();
        }
    }

    private void ShowUserSelectionInfo(GameObject room)
    {
        roomSelectionInfo.SetActive(true);
        TextInfoNumber.gameObject.SetActive(true);
        // Places the arrow 18 units in front of the room at ground level. It then bobs up to one
        // unit below that with a sine of twice the time.
        roomSelectionInfo.transform.position = new Vector3(room.transform.position.x, 0, room.transform.position.z-18);

        roomSelectionInfo.transform.position -= new Vector3(0, Mathf.Sin(Time.time*2),0);
        int index = 0;
        // If the hovered object is not in the list, index stays 0 and the label reads room 1. A
        // match at index 2 reads "Room number 3".
        for (int i=0; i<Scenes.Count; i++)
        {
            GameObject currObject = Scenes[i];
            if (currObject.Equals(room))
            {
                index = i;
                break;
            }
        }
        TextInfoNumber.text = "Go to Room number " + (index+1).ToString() + ".";
    }

    private void ShowClickedScene()
    {

        //hide all the other scenes BUT the clicked one:
        for (int i=0; i<Scenes.Count; i++)
        {
            GameObject obj = Scenes[i];
            if (!obj.Equals(ClickedScene))
            {
                obj.SetActive(false);
                obj.GetComponent<BoxCollider>().enabled = true;
            }
            else //if it is clicked object:
            {
                roomSelectionInfo.SetActive(false);
                TextInfoNumber.gameObject.SetActive(false);

                ControlInfoPanel.SetActive(true);

                // Rooms that contain a RoomRotation turn off the whole-level light while viewed.
                if (obj.GetComponentInChildren<RoomRotation>() != null)
                {
                    LightForWholeLevelView.SetActive(false);
                }

                // Zooms in by 30 degrees of field of view. The camera is moved relative to its
                // saved overview position, so repeated clicks do not drift.
                Camera.main.fieldOfView = initZoom - 30;


                //change camera view to more close:
                Camera.main.transform.position = orPosCamera + new Vector3(0, 110, 50);

                //change angle:
                Camera.main.transform.LookAt(ClickedScene.transform);

                obj.SetActive(true);
                manual.interactable = true;
                closerViewActive = true;
                EscapeButton.interactable = true;
                ClickedSceneIndex = i;

                // GetComponentInChildren<Transform>() returns the room's own Transform, so this
                // loop visits only its direct children. Only the first one tagged "Manual" is
                // used.
                foreach (Transform child in obj.GetComponentInChildren<Transform>())
                {
                    if (child.gameObject.CompareTag("Manual"))
                    {
                        manualObject = child.gameObject;
                        // Listeners accumulate on the manual button until GoBackToWholeView
                        // removes them all.
                        manual.onClick.AddListener(() => { ShowManual(manualObject); });
                        break;
                    }
                }
                obj.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    public void GoBackToWholeView()
    {
        closerViewActive = false;
        EscapeButton.interactable = false;
        LightForWholeLevelView.SetActive(true);
        ControlInfoPanel.SetActive(false);

        ClickedSceneIndex = -1;
        Camera.main.fieldOfView = initZoom;
        Camera.main.transform.position = orPosCamera;
        Camera.main.transform.rotation = orRotCamera;
        Camera.main.transform.LookAt(parentOfScenes.transform);

        foreach (GameObject obj in Scenes)
        {            
            obj.SetActive(true);
            obj.GetComponent<BoxCollider>().enabled = true;
        }

        // Clearing the listeners stops the next room's manual button from also toggling this
        // room's manual.
        manual.onClick.RemoveAllListeners();
        manual.interactable = false;
        manualObject.SetActive(false);
    }


    /// <summary>
    /// Uses a fixed camera position looking at the clicked room. It needs a room to have been
    /// clicked first.
    /// </summary>
    public void RotateCameraSideView()
    {
        Camera.main.transform.position = new Vector3(0,0,-115);
        Camera.main.transform.rotation = Quaternion.Euler(0, 0, 0);
        Camera.main.transform.LookAt(ClickedScene.transform);
    }    

    /// <summary>
    /// Toggles whichever object is passed in. The parameter hides the manual field of the same
    /// name.
    /// </summary>
    public void ShowManual(GameObject manual)
    {
        if (manual.activeSelf)
        {
            manual.SetActive(false);
        }
        else
        {
            manual.SetActive(true);
        }
    }

    public void HideManual(GameObject manual)
    {
        manual.SetActive(false);
    }

    public GameObject GetClickedScene()
    {
        return ClickedScene;
    }

    public bool GetCloserViewActive()
    {
        return closerViewActive;
    }

    public int GetClickedSceneIndex()
    {
        return ClickedSceneIndex;
    }

    public int GetNumberOfScenes()
    {
        return Scenes.Count;
    }

    /// <summary>
    /// Returns false until a room with a manual has been opened.
    /// </summary>
    public bool GetManualIsActive()
    {
        if (manualObject && manualObject.activeSelf)
        {
            return true;
        }
        return false;
    }
}
