using UnityEngine;

public class ShowHint : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject root;
    BoxCollider col;
    bool done;
    public GameObject CanvasHint;

    void Start()
    {
        col = root.GetComponent<BoxCollider>();
        done = false;
        
    }

    // Update is called once per frame
    void Update()
    {
        // The hint shows once each time the root's collider is disabled and hides when it is
        // enabled again.
        if (!col.enabled && !done)
        {
            CanvasHint.SetActive(true);
            done = true;
        }
        if (col.enabled)
        {
            CanvasHint.SetActive(false);
            done = false;
        }
    }
}
