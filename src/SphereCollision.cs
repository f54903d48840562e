/*
 * On any collision the sphere deactivates itself and, when the hit object's material color equals
 * GoalColor, calls GoalReached.
 */
using UnityEngine;

public class SphereCollision : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        gameObject.SetActive(false);
        Color goalColor = FindObjectOfType<LabyrinthLoading>().GoalColor;
        if (collision.gameObject.GetComponent<Renderer>().material.color == goalColor)
        {
            FindObjectOfType<LabyrinthLoading>().GoalReached();
        }
    }
}
