/*
 * Holds a single static driving flag that any code can read.
 */
using UnityEngine;

public class GameControl : MonoBehaviour
{
	public static bool driving;
}
