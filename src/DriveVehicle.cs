/*
 * Holds driving-state fields; the private Delaytime resets gettingOnBike and gettingOnCar together
 * to false.
 */
using UnityEngine;

public enum PlayerCarStatus
{
	Idle,
	Driving
}

public class DriveVehicle : MonoBehaviour
{
	public bool gettingOnBike;
	public bool gettingOnCar;
	public PlayerCarStatus playerCarStatus;
	public Transform playerCameraParent;
	public Animator m_Animator;

	void Delaytime()
	{
		gettingOnBike = gettingOnCar = false;
	}
}
