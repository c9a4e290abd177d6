/*
 * Acts as a one-shot mission trigger. Start caches the Leveltarget instance, collects the children
 * of the optional mission object and hides it. When a collider tagged Player enters, it sends a
 * mission number derived from the selected type to Leveltarget, reveals the mission object,
 * releases its children and deactivates itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class Showmissionnow : MonoBehaviour
{
    /// <summary>
    /// Members are numbered 0 through 14 in declaration order, so inserting or reordering them
    /// changes the numbers sent by OnTriggerEnter.
    /// </summary>
    public enum Missiontype
    {
        TotalPersonskilled = 0,
        TotalCopskilled, TotalPersonkilledbyvechilce, TotalCopskilledbyvechilce, TotalVechilcedestroyed, TotalMachinesdestroyed, TotalSpecificVehilcesdestroyed,
        TotalChoppersdestroyed, TotalAIplayerskilled, TotalAIcopskilled, TotalSpecificobjectscollected, TotalCashcollected, TotalObjectsTransported,
                                 TotalVechilcesTransported, TotalReachpointsreached,
    }

    public GameObject _Missionobjtoshow;
    [HideInInspector]
    public int Missionindex;
    [HideInInspector]
    public Leveltarget _leveltarget;
    /// <summary>
    /// Filled in Start by appending the mission object's direct children, so entries set in the
    /// Inspector stay ahead of them.
    /// </summary>
    public List<GameObject> _Totalchildobjs;
    public Missiontype _Missiotypeobj;

    void Start()
    {
        if (Leveltarget.obj)
        {
            // _leveltarget stays unset when no Leveltarget instance exists at Start.
            _leveltarget = Leveltarget.obj;
        }

        if (_Missionobjtoshow)
        {
            foreach (Transform item in _Missionobjtoshow.transform)
            {
                _Totalchildobjs.Add(item.gameObject);

            }
        }
        if (_Missionobjtoshow)
        {
            // Kept hidden until the player reaches the trigger.
            _Missionobjtoshow.SetActive(false);
        }


    }

    void OnTriggerEnter(Collider col)
    {

        // Any other tag, including untagged colliders, leaves the trigger armed for later entries.
        if (col.tag != "Player")
        {
            return;
        }
        // Every case passes the type's value plus one, so TotalPersonskilled sends 1 and
        // TotalReachpointsreached sends 15; a member added without a case sends nothing, but the
        // rest of the method still runs.
        switch (_Missiotypeobj)
        {
            case Missiontype.TotalPersonskilled:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalPersonskilled + 1);
                break;
            case Missiontype.TotalCopskilled:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalCopskilled + 1);
                break;
            case Missiontype.TotalPersonkilledbyvechilce:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalPersonkilledbyvechilce + 1);
                break;
            case Missiontype.TotalCopskilledbyvechilce:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalCopskilledbyvechilce + 1);
                break;
            case Missiontype.TotalVechilcedestroyed:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalVechilcedestroyed + 1);
                break;
            case Missiontype.TotalMachinesdestroyed:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalMachinesdestroyed + 1);
                break;
            case Missiontype.TotalSpecificVehilcesdestroyed:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalSpecificVehilcesdestroyed + 1);
                break;
            case Missiontype.TotalChoppersdestroyed:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalChoppersdestroyed + 1);
                break;
            case Missiontype.TotalAIplayerskilled:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalAIplayerskilled + 1);
                break;
            case Missiontype.TotalAIcopskilled:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalAIcopskilled + 1);
                break;
            case Missiontype.TotalSpecificobjectscollected:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalSpecificobjectscollected + 1);
                break;
            case Missiontype.TotalCashcollected:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalCashcollected + 1);
                break;
            case Missiontype.TotalObjectsTransported:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalObjectsTransported + 1);
                break;
            case Missiontype.TotalVechilcesTransported:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalVechilcesTransported + 1);
                break;
            case Missiontype.TotalReachpointsreached:
                _leveltarget.Assignmissiondetalis((int)Missiontype.TotalReachpointsreached + 1);
                break;
        }
        if (_Missionobjtoshow)
        {
            _Missionobjtoshow.SetActive(true);
            for (int i = 0; i < _Totalchildobjs.Count; i++)
            {
                // Setting parent to null moves each child to the scene root at its current world
                // position, so it no longer moves or hides with the mission object.
                _Totalchildobjs[i].transform.parent = null;
            }
        }
        // Deactivating this object stops further trigger callbacks, so the mission is assigned
        // once.
        this.gameObject.SetActive(false);

    }
}
