/*
 * Tracks a machine's health. When health reaches zero or below, it marks the machine destroyed,
 * shows its particle object, disables its own collider and throws the listed pieces apart. It then
 * reports a cash reward and one more destroyed machine to Leveltarget.obj and restarts that
 * object's delayed level check. Checkhealth applies one hit per call, and Destroyimmediatly forces
 * the same path.
 */
using System.Collections.Generic;
using UnityEngine;

public class Machine : MonoBehaviour
{

    public bool Isdestroyed;
    public List<GameObject> _Totalobjs;
    public GameObject _Particleobj;
    public int Health = 100, Damage = 20;
    int Initialhealth, Assigncashvalue;


    // Use this for initialization
    void Start()
    {
        Initialhealth = Health;
        // Random.Range with ints excludes the upper bound, so the reward is 10, 20 or 30.
        Assigncashvalue =Random.Range(1, 4) * 10;

    }

    public void Checkhealth()
    {
        // With Health 100 and Damage 20, the fifth call brings Health to 0 and takes the destroyed
        // branch.
        if (Health >= 0)
        {
            Health -= Damage;
        }
        if (Health <= 0)
        {
            Isdestroyed = true;

            _Particleobj.SetActive(true);
            if (GetComponent<Collider>())
            {
                GetComponent<Collider>().enabled = false;
            }
            for (int i = 0; i < _Totalobjs.Count; i++)
            {
                // Each listed piece gets its collider enabled; pieces with a Rigidbody are made
                // non-kinematic and pushed by a force of 500 from this machine's position within
                // radius 10.
                _Totalobjs[i].GetComponent<Collider>().enabled = true;
                if (_Totalobjs[i].GetComponent<Rigidbody>())
                {
                    _Totalobjs[i].GetComponent<Rigidbody>().isKinematic = false;
                    _Totalobjs[i].GetComponent<Rigidbody>().AddExplosionForce(500, transform.position, 10);
                }
            }


            if (Leveltarget.obj)
            {
                Leveltarget.obj.Showcashobjnow(transform.position);
                Leveltarget.Player_Assigncashnow = Assigncashvalue;
                Leveltarget.Player_TotalMachinesdestroyed++;
                // Cancelling first restarts the two-second delay, so machines destroyed within two
                // seconds of each other lead to a single CheckLevelstatus call.
                Leveltarget.obj.CancelInvoke("CheckLevelstatus");
                Leveltarget.obj.Invoke("CheckLevelstatus", 2);
            }
        }
    }
    public void Destroyimmediatly()
    {
        // At full health of 100 this gives 0, and Checkhealth still subtracts Damage because 0
        // passes its >= 0 test; Initialhealth is 0 until Start runs.
        Health -= Initialhealth;
        Checkhealth();
    }

}
