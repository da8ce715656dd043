/*
 * Moves this trigger's parent 1.5 units ahead of the player, along the camera's forward, while
 * Fire1 is held and the player stays inside; the static init.carrycollider lets only one trigger
 * carry at a time.
 */
using UnityEngine;

public class pickup : MonoBehaviour {
	
	public Transform player;
	private GameObject mcamera;

	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnTriggerStay(Collider other)
	{
		if(Input.GetButton("Fire1"))
		{
			if(other == player.GetComponent<Collider>())
			{
				if(init.carrycollider == null) init.carrycollider = GetComponent<Collider>();

				if(init.carrycollider == GetComponent<Collider>())
				{
                    mcamera = GameObject.FindGameObjectWithTag("MainCamera");
                    transform.parent.gameObject.transform.position = player.transform.position 
						+ mcamera.transform.forward*1.5f;
				}
			}
		}
		else
		{
			// Releasing Fire1 frees the slot so another trigger can claim it.
			if(init.carrycollider == GetComponent<Collider>()) init.carrycollider = null;
		}
	}
}
