using UnityEngine;

/// <summary>
/// The state number picks a track: 1 plays hardcore, 2 plays relaxed, and any other value plays
/// nothing.
/// </summary>
public class Radio : MonoBehaviour {

    public GameObject hardcore;
    public GameObject relaxed;

    public int state;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Called on a click over this object's collider.
	/// </summary>
	void OnMouseDown(){
        if(state == 1)
        {
            hardcore.gameObject.GetComponent<AudioSource>().Play();
        }
        else if(state == 2)
        {
            relaxed.gameObject.GetComponent<AudioSource>().Play();
        }
    }
}
