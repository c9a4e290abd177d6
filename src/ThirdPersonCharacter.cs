/*
 * An empty MonoBehaviour that adds no behaviour.
 */
using UnityEngine;

public class ThirdPersonCharacter : MonoBehaviour
{
}
