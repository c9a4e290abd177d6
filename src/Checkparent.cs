/*
 * Kills each vehicle and character whose collider lies within 10 units by sending
 * Destroyimmediatlynow to its root object, and can remove itself with Disableit.
 */
using UnityEngine;

public class Checkparent : MonoBehaviour 
{
	public GameObject Particle;
	public Mesh _Meshobj;
	public void Explodesurroundings()
	{
		
		Collider[] colliders = Physics.OverlapSphere (transform.position,10);
		for(int i=0;i<colliders.Length;i++)
		{
			if(colliders[i].transform.root.GetComponent<Checkvehicledestination>())
			{
				colliders[i].transform.root.GetComponent<Checkvehicledestination>().SendMessageUpwards ("Destroyimmediatlynow",SendMessageOptions.DontRequireReceiver);
			}
			
			// A character with several colliders is messaged once per collider; CheckAIplayer's
			// Isdead guard ignores the repeats.
			if(colliders[i].transform.root.GetComponent<CheckAIplayer>())//for normal AIplayer who have Ragdolls
			{
				colliders[i].transform.root.GetComponent<CheckAIplayer>().SendMessageUpwards ("Destroyimmediatlynow",SendMessageOptions.DontRequireReceiver);
			}
		}
		   
	}
	public void Disableit()
	{
		Destroy(gameObject);
	}
}
