/*
 * Destroywheels unparents each listed wheel and adds a Rigidbody to any wheel that lacks one.
 */
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public Transform[] _Wheels;

	public void Destroywheels()
	{
		for (int i = 0; i < _Wheels.Length; i++)
		{
			_Wheels[i].parent = null;
			if (!_Wheels[i].GetComponent<Rigidbody>())
			{
				_Wheels[i].gameObject.AddComponent<Rigidbody>();
			}
		}
	}
}
