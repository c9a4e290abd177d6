/*
 * An empty component with no fields and no callbacks.
 */
using UnityEngine;

public class RagdollHelper : MonoBehaviour
{
}
