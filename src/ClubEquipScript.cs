/*
 * Keeps the club mesh hidden until equiped becomes true, which happens once clubPickUp is
 * destroyed or another script sets it.
 */
using UnityEngine;

public class ClubEquipScript : MonoBehaviour {

	public bool equiped;
	public GameObject clubPickUp;

	void Start () {
		equiped = false;
	}
	
	void Update () {
		if (clubPickUp == null) {
			equiped = true;
		}
		if (!equiped) {
			gameObject.GetComponent<MeshRenderer>().enabled = false;
		}
		if (equiped) {
			gameObject.GetComponent<MeshRenderer>().enabled = true;
		}
	}
}
