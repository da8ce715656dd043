/*
 * When something enters the trigger, removes one of two tagged groups chosen by goodeffect, then
 * removes every object tagged button and the optional linked object.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    public GameObject Destroyifactivated;
    public bool goodeffect;
    GameObject[] destroylist;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(){
        if (goodeffect == true)
        {
            Debug.Log("Activatedagoodbutton");
            destroylist = GameObject.FindGameObjectsWithTag("prison");
        }
        else
        {
            Debug.Log("Activatedabadbutton");
            destroylist = GameObject.FindGameObjectsWithTag("prisoner");
        }
        foreach(GameObject x in destroylist)
        {
            Destroy(x);
        }
        // Buttons are cleared after either choice, so the choice can be made only once.
        destroylist = GameObject.FindGameObjectsWithTag("button");
        foreach (GameObject x in destroylist)
        {
            Destroy(x);
        }
        if(Destroyifactivated != null)
        {
            Destroy(Destroyifactivated);
        }
	}
}
