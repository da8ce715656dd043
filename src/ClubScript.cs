/*
 * Lets the player take the pickup by pressing Fire1 inside its trigger, which strips its Renderer
 * and the optional linked object.
 */
using UnityEngine;

public class ClubScript : MonoBehaviour {
    public GameObject club;
    public GameObject destroythis;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// A missing Renderer marks the pickup as taken, so the club is equipped from the next
		// frame on.
		if (gameObject.GetComponent<Renderer>() == null) {
			club.gameObject.GetComponent<ClubEquipScript>().equiped = true;
		}
	}

	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "Player"){
			if(Input.GetButtonDown("Fire1")){
				Destroy(gameObject.GetComponent<Renderer>());
                if(destroythis != null)
                {
                    Destroy(destroythis);
                }
			}
		}
	}
}
