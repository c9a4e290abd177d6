/*
 * Each frame, sets Camfollow.Isjoystickmove to whether any touch is down.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
	void Update()
	{
		Camfollow.Isjoystickmove = Input.touchCount > 0;
	}
}
