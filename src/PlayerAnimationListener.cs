/*
 * An empty MonoBehaviour, with no members or callbacks.
 */
using UnityEngine;

public class PlayerAnimationListener : MonoBehaviour
{
}
