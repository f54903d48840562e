/*
 * Watches the root's BoxCollider. Once the collider turns off, the camera swings to the side view
 * a single time and the parent and its children are shown, except the one left disabled. While the
 * collider is on, they are hidden again.
 */
using UnityEngine;

public class RoomRotation : MonoBehaviour
{
    public GameObject root;
    BoxCollider col;
    bool done;
    [Header("Parent of gameobjects to activate")]
    public GameObject GameObjectsToActivate;
    [Header("A gameobject not to activate")]
    public GameObject GameObjectToLeaveDisabled;

    // Start is called before the first frame update
    void Start()
    {
        col = root.GetComponent<BoxCollider>();
        done = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (!col.enabled && !done)
        {
            FindObjectOfType<HackerSceneView>().RotateCameraSideView();
            // done stops the rotation and activation from repeating every frame until the collider
            // comes back on.
            done = true;

            GameObjectsToActivate.SetActive(true);
            foreach(Transform child in GameObjectsToActivate.transform)
            {
                if (GameObjectToLeaveDisabled!=null && child.gameObject == GameObjectToLeaveDisabled)
                {
                    child.gameObject.SetActive(false);
                }
                else
                {
                    child.gameObject.SetActive(true);
                }
            }          
        }
        if (col.enabled)
        {
            done = false;

            GameObjectsToActivate.SetActive(false);
            if (GameObjectToLeaveDisabled != null)
            {
                GameObjectToLeaveDisabled.SetActive(false);
            }
            
        }
    }
}
