/*
 * Drives a rigidbody monster: while any object tagged prison exists it jitters randomly and faces
 * the player; otherwise it pushes toward the player and destroys itself after fadetime frames.
 */
using UnityEngine;

public class randommove : MonoBehaviour 
{
	
	private GameObject theplayer;
	private float countdown;

	public float fadetime;
	public float wigglepower;
	public float speed;

	public GameObject child;
	public GameObject monster;

	// Use this for initialization
	void Start () 
	{
		theplayer = GameObject.FindGameObjectWithTag("Player");
		countdown = fadetime;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameObject.FindGameObjectWithTag("prison") != null)
		{
			GetComponent<Rigidbody>().AddForce( Random.Range(-wigglepower,wigglepower), 0f, Random.Range(-wigglepower,wigglepower) );

			transform.LookAt(theplayer.transform);
		}
		else
		{
			GetComponent<Rigidbody>().AddForce(Vector3.Normalize(theplayer.transform.position - transform.position)*speed);
			// Counts frames, not seconds, so lifetime depends on frame rate.
			countdown--;
			if(countdown <=0)
			{
				Destroy(gameObject);
			}
		}
	}
}
