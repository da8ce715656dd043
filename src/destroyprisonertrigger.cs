/*
 * Removes any prisoner-tagged object that enters this trigger.
 */
using UnityEngine;

public class destroyprisonertrigger : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "prisoner"){
            Destroy(other.gameObject);
		}
	}
}
