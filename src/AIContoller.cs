/*
 * Publishes the most recently awakened instance as the static manager and holds one camera
 * reference.
 */
using UnityEngine;

public class AIContoller : MonoBehaviour
{
	public static AIContoller manager;
	public Camera vehicleCamera;

	void Awake()
	{
		manager = this;
	}
}
