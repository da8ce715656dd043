/*
 * Opens a sliding door once the player touches its trigger: a sound plays, then the door glides
 * toward openDoor and its blocking collider is turned off.
 */
using UnityEngine;

public class DoorScript : MonoBehaviour {

	public GameObject openDoor;
    public GameObject closedDoor;
    public bool touchPlayer;
    public GameObject doorCollider;
    private AudioSource doorslidesound;

	// Use this for initialization
	void Start () {
        touchPlayer = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (touchPlayer == true) {
			// Moves at most 0.5 units per frame and stops on arrival; touchPlayer is never
			// cleared, so the door stays open.
			GetComponent<Transform>().position = Vector3.MoveTowards(transform.position, openDoor.transform.position, 0.5f);
            doorCollider.GetComponent<Collider>().enabled = false;
        }

    }
	
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
            touchPlayer = true;
            doorslidesound = GetComponent<AudioSource>();
            doorslidesound.Play();
        }
	}
}
