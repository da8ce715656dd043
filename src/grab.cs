/*
 * Drives the claw once activatemachine sets moving: it descends to goalobject, lifts it back to
 * the start height, then vanishes and drops it.
 */
using UnityEngine;

public class grab : MonoBehaviour {
    private Vector3 startposition;
    public float movespeed;
    public float checkdistance;
    public Transform goalobject;
    public bool moving;
    public GameObject DingAudioObject;
	// Use this for initialization
	void Start () {
        startposition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(moving)
        {
            // Steps movespeed along local Y per frame; checkdistance is the arrival tolerance for
            // both the goal and the start.
            if(Vector3.Distance(transform.position, goalobject.position) > checkdistance)
            {
                transform.Translate(new Vector3(0, -movespeed, 0));
            }
            else if(Vector3.Distance(transform.position, startposition) > checkdistance)
            {
                transform.Translate(new Vector3(0, movespeed, 0));
                goalobject.Translate(new Vector3(0, movespeed, 0));
            }
            else
            {
                // Destroy takes effect after this frame, so the drop still runs: the prize lands
                // up to one unit off the start on X and Z and regains physics.
                Destroy(gameObject);
                goalobject.position = startposition + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0, UnityEngine.Random.Range(-1f, 1f));
                goalobject.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                DingAudioObject.GetComponent<AudioSource>().Play();
            }
        }
	}
}
