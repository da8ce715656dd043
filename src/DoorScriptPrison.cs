/*
 * Works like DoorScript, but it opens for the player only when no object tagged prison remains or
 * the assigned prisoner is gone.
 */
using UnityEngine;

public class DoorScriptPrison : MonoBehaviour
{

    public GameObject openDoor;
    public GameObject closedDoor;
    public bool touchPlayer;
    public GameObject doorCollider;
    public GameObject prisoner;
    private AudioSource doorslidesound;

    // Use this for initialization
    void Start()
    {
        touchPlayer = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (touchPlayer == true)
        {
            // This door uses a slower step of 0.33 units per frame.
            GetComponent<Transform>().position = Vector3.MoveTowards(transform.position, openDoor.transform.position, 0.33f);
            doorCollider.GetComponent<Collider>().enabled = false;
        }

    }

    void OnTriggerEnter(Collider other)
    {
        // Either condition is enough; the good Button removes prison objects, while the bad Button
        // or destroyprisonertrigger can remove the prisoner.
        if(GameObject.FindGameObjectWithTag("prison") == null || prisoner == null)
        {
            if (other.gameObject.tag == "Player")
            {
                touchPlayer = true;
                doorslidesound = GetComponent<AudioSource>();
                doorslidesound.Play();
            }
        }
    }
}
