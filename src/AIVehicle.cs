/*
 * An enum of a vehicle's control states, and a component that holds one of them.
 */
using UnityEngine;

public enum VehicleStatus
{
	AI,
	Player,
	EmptyOff
}

public class AIVehicle : MonoBehaviour
{
	public VehicleStatus vehicleStatus;
}
