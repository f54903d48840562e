/*
 * Hides the GameObject this component is attached to.
 */
using UnityEngine;

public class ManualControl : MonoBehaviour
{
    public void HideManual()
    {
        gameObject.SetActive(false);
    }
}
