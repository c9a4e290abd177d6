/*
 * Holds references to two centre-cross Images and has no logic.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDBehaviour : MonoBehaviour
{
	public Image centerCross;
	public Image centerCross_Circle;
}
