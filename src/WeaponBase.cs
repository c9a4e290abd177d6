/*
 * An empty component that is added to each weapon object under the player and listed in
 * WeaponShuffle.allWeapons.
 */
using UnityEngine;

public class WeaponBase : MonoBehaviour
{
}
