/*
 * Exposes one static closestbutton Transform that any script can read or set.
 */
using UnityEngine;

public class singleton : MonoBehaviour 
{
	static public Transform closestbutton;

	void Awake()
	{
		
	}
}
