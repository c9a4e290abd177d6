/*
 * An empty MonoBehaviour, with no fields, no methods and no per-frame work.
 */
using UnityEngine;

public class CameraBehaviour : MonoBehaviour
{
}
