/*
 * Removes the assigned club object when the player enters this trigger.
 */
using UnityEngine;

public class destroyclubtrigger : MonoBehaviour
{
    public GameObject club;
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            Destroy(club);
        }
    }
}
