/*
 * An empty component: it declares nothing and does nothing each frame.
 */
using UnityEngine;

public class IKControl : MonoBehaviour
{
}
