/*
 * An empty MonoBehaviour that declares nothing.
 */
using UnityEngine;

public class PoliceBehaviour : MonoBehaviour
{
}
