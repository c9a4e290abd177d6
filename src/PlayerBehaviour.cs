/*
 * Published as Instance at Awake; AddWeapon appends to _Allweapons. ToggleRagdoll flips Isragdoll
 * and makes the listed rigidbodies non-kinematic exactly when Isragdoll becomes true. Die toggles
 * only from false, so it never undoes a ragdoll.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerBehaviour : MonoBehaviour
{
	public static PlayerBehaviour Instance;
	public bool aim;
	public GameObject _Aimhelper;
	public List<WeaponBase> _Allweapons;
	public Rigidbody[] _Ragdollrigids;
	public bool Isragdoll;

	void Awake()
	{
		Instance = this;
	}

	public void AddWeapon(WeaponBase _Weapon)
	{
		_Allweapons.Add(_Weapon);
	}

	public void Die()
	{
		if (!Isragdoll)
		{
			ToggleRagdoll();
		}
	}

	public void ToggleRagdoll()
	{
		Isragdoll = !Isragdoll;
		for (int i = 0; i < _Ragdollrigids.Length; i++)
		{
			_Ragdollrigids[i].isKinematic = !Isragdoll;
		}
	}

	void Resetplayeragain()
	{
		foreach (Transform helper in _Aimhelper.transform)
		{
			if (helper.GetComponent<Collider>())
			{
				helper.GetComponent<Collider>().enabled = true;
			}
		}
	}
}
