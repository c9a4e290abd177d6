/*
 * Drives the Animator's Forward float to 1 each frame while Ishurt is set. DisableRagdoll(true)
 * makes every Rigidbody on it and its children non-kinematic; DisableRagdoll(false) makes them
 * kinematic.
 */
using UnityEngine;

public class AICharacterControl : MonoBehaviour
{
	public bool Ishurt;
	public Animator _Thisanim;

	void Start()
	{
		_Thisanim = GetComponent<Animator>();
	}

	void Update()
	{
		if (Ishurt && _Thisanim)
		{
			_Thisanim.SetFloat("Forward", 1);
		}
	}

	public void DisableRagdoll(bool _Status)
	{
		foreach (Rigidbody rig in GetComponentsInChildren<Rigidbody>())
		{
			rig.isKinematic = !_Status;
		}
	}
}
