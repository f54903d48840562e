/*
 * Lets the player zoom and orbit the main camera around the clicked scene while the closer view is
 * open and the manual closed, reading both flags every frame.
 */
using UnityEngine;

public class HackerZoomRotation : MonoBehaviour
{
    GameObject ClickedScene;
    bool closerViewActive;
    HackerSceneView rotationInfo;

    float zoomMax = 19f;
    float zoomMin = 45f;
    float zoomSpeed = 15;

    public Canvas canvas;

    bool manualIsActive;

    private void Start()
    {
        HackerMain script = FindObjectOfType<HackerMain>();
        int arrayLength = script.GetFinalWing().Length;

        // Pushes the canvas 13 units further per room in the final wing; three rooms add 39.
        canvas.planeDistance = canvas.planeDistance + (arrayLength * 13);

        rotationInfo = FindObjectOfType<HackerSceneView>();
        
    }

    private void Update()
    {
        closerViewActive = rotationInfo.GetCloserViewActive();
        manualIsActive = rotationInfo.GetManualIsActive();

        if (closerViewActive && !manualIsActive)
        {
            float fov = Camera.main.fieldOfView;

            // Scrolling up lowers the field of view to zoom in, and the clamp keeps it between 19
            // and 45 degrees.
            fov -= Input.GetAxis("Mouse ScrollWheel") * zoomSpeed;
            fov = Mathf.Clamp(fov, zoomMax, zoomMin);

            Camera.main.fieldOfView = fov;

            float speedOfRotation = 140f;
            ClickedScene = rotationInfo.GetClickedScene();

            // While the right button is held, horizontal mouse movement orbits the camera about
            // world up at 140 degrees per second, its sign picking the direction.
            if (Input.GetMouseButton(1)){
                if (Input.GetAxis("Mouse X") < 0){
                    Camera.main.transform.RotateAround(ClickedScene.transform.position, Vector3.up, -speedOfRotation * Time.deltaTime);
                }
                else if (Input.GetAxis("Mouse X") > 0){
                    Camera.main.transform.RotateAround(ClickedScene.transform.position, Vector3.up, speedOfRotation * Time.deltaTime);
                }
            }

            // The sign of the Horizontal axis flips the rotation axis and so the orbit direction.
            Vector3 moveCamera = new Vector3(0, Input.GetAxis("Horizontal"), 0);
            Camera.main.transform.RotateAround(ClickedScene.transform.position, moveCamera, speedOfRotation * Time.deltaTime);
        }
    }

}
