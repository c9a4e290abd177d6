/*
 * A component that holds a single driver Transform reference and has no behaviour.
 */
using UnityEngine;

public class BikeComponents : MonoBehaviour
{
	public Transform driver;
}
