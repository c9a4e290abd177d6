/*
 * Switches a set of rigidbodies between kinematic and physics-driven, enabling their colliders
 * only when physics drives them, starting kinematic.
 */
using UnityEngine;

public class Enableragdoll : MonoBehaviour
{
    public Rigidbody[] _Allrigids;
    public Collider[] _Allcolliders;

    // Start is called before the first frame update
    void Start()
    {
        // Colliders are gathered from the same objects, so index d matches in both arrays.
        _Allcolliders = new Collider[_Allrigids.Length];
        for (int d = 0; d < _Allcolliders.Length; d++)
        {
            _Allcolliders[d] = _Allrigids[d].GetComponent<Collider>();
        }
        Ragdollstateis(true);
    }

   public void Ragdollstateis(bool _status)
    {
        for (int d = 0; d < _Allrigids.Length; d++)
        {
            _Allrigids[d].isKinematic = _status;
        }

        for (int d = 0; d < _Allcolliders.Length; d++)
        {
            _Allcolliders[d].enabled = !_status;
        }
    }
}
