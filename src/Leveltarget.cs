/*
 * Tracks a level's missions: each of fifteen mission types pairs an inspector target count with a
 * static player counter, and a slot in Missionassigned marks which ones are active.
 * Assignmissiondetalis arms a mission, zeroes its counter and shows its text. Whenever the static
 * _checknowref event fires, CheckLevelstatus runs CheckMissionstatus for every armed slot and
 * counts finished missions until Levelcompletecount reaches Targetlevelcompletecount, when the
 * level-complete screen shows. Awake must run first, because it builds the slot array, subscribes
 * to the event and sets the completion target from the child Showmissionnow objects. A ten-object
 * pool of cash rewards is also kept, which Showcashobjnow places in the world.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class Leveltarget : MonoBehaviour
{
    /// <summary>
    /// Text shown in the mission popup. Assignmissiondetalis overwrites it only when the assigned
    /// mission has a target above zero; otherwise the popup repeats the text set last.
    /// </summary>
    string _Missiondescription = string.Empty;
    /// <summary>
    /// Inspector targets, one per mission type, in the same order as the cases of
    /// CheckMissionstatus (1 is persons killed, 15 is reach points). A target of zero or less means
    /// Assignmissiondetalis never arms that mission.
    /// </summary>
    public int TotalPersonskilled;
    public int TotalCopskilled;
    public int TotalPersonkilledbyvechilce;
    public int TotalCopskilledbyvechilce;
    public int TotalVechilcedestroyed;
    public int TotalMachinesdestroyed;
    public int TotalSpecificVehilcesdestroyed;
    public int TotalChoppersdestroyed;
    public int TotalAIplayerskilled;
    public int TotalAIcopskilled;
    public int TotalSpecificobjectscollected;
    public int TotalCashcollected;
    public int TotalObjectsTransported;
    public int TotalVechilcesTransported;
    public int Totalreachpoints;

    /// <summary>
    /// Player progress counters, one per target above. Being static, they are shared by every
    /// Leveltarget and keep their values across scene loads. Each is zeroed only when
    /// Assignmissiondetalis arms its mission, and CheckMissionstatus compares it against its target
    /// with &gt;=.
    /// </summary>
    public static int Player_TotalPersonskilled = 0, Player_TotalCopskilled, Player_TotalPersonkilledbyvechilce, Player_TotalCopskilledbyvechilce, Player_TotalVechilcedestroyed,
        Player_TotalMachinesdestroyed, Player_TotalSpecificVehilcesdestroyed, Player_TotalChoppersdestroyed, Player_TotalAIplayerskilled, Player_TotalAIcopskilled,
          Player_TotalSpecificobjectscollected, Player_TotalCashcollected, Player_TotalObjectsTransported, Player_TotalVechilcesTransported, Player_Totalreachpoints;

    public static int Player_Assigncashnow;

    /// <summary>
    /// One slot per mission type, where the index is the mission number minus one: 1 means armed
    /// and waiting, 0 means not assigned or already finished. Awake replaces any inspector value
    /// with fifteen zeros.
    /// </summary>
    public int[] Missionassigned;
    /// <summary>
    /// Child Showmissionnow components found in Awake; their count becomes the number of missions
    /// needed to finish the level.
    /// </summary>
    public List<Showmissionnow> _Showmissionnowgrp;
    public static string Player_killedspecificperson;
    /// <summary>
    /// The Leveltarget that ran Awake last, used for global access.
    /// </summary>
    public static Leveltarget obj;
    public UIcontrol _UIcontrolobj;
    public GameObject _Cashrewardobj;
    /// <summary>
    /// Set once the level completes. After that CheckLevelstatus returns at once, so the completion
    /// screen is shown only once.
    /// </summary>
    public bool Islevelcompleted;
    public GameObject _Playerprefab, _Playerpos;
    public static bool Iscreated;
    int count;
    /// <summary>
    /// Levelcompletecount goes up by one per finished mission, and the level completes when it
    /// reaches Targetlevelcompletecount.
    /// </summary>
    public int Levelcompletecount, Targetlevelcompletecount;
    public string Targetname = string.Empty;

    /// <summary>
    /// Pool of reward objects built in Start. Showcashobjnow cycles through it using _Poolcount,
    /// the index of the slot used last.
    /// </summary>
    public GameObject[] _Cashobjcontainer;
    int _Poolcount;

    // Use this for initialization
    void Awake()
    {
        // Moves the player to the spawn marker and hides the marker's renderer, so the marker only
        // marks a position in the scene.
        obj = this;
        _Playerprefab.transform.position = _Playerpos.transform.position;
        if (_Playerpos.GetComponent<Renderer>())
        {
            _Playerpos.GetComponent<Renderer>().enabled = false;
        }
        Missionassigned = new int[15];
        // The event is static, so this subscription lasts until OnDestroy removes it.
        _checknowref += CheckLevelstatus;
        for (int i = 0; i < Missionassigned.Length; i++)
        {
            Missionassigned[i] = 0;
        }
        // Only direct children are scanned; deeper descendants are not counted.
        foreach (Transform item in transform)
        {
            if (item.GetComponent<Showmissionnow>())
            {
                _Showmissionnowgrp.Add(item.GetComponent<Showmissionnow>());
            }
        }
        // With no Showmissionnow children, the inspector value of Targetlevelcompletecount stays.
        // If that value is zero, the first CheckLevelstatus call finds 0 >= 0 and completes the
        // level at once.
        if (_Showmissionnowgrp.Count > 0)
        {
            Targetlevelcompletecount = _Showmissionnowgrp.Count;
        }
    }
    void OnDestroy()
    {
        // The static event outlives this object, so the handler is removed here; otherwise later
        // raises would still call into this destroyed component.
        _checknowref -= CheckLevelstatus;
    }
    void Start()
    {
        // Without a reward prefab no pool is built, and _Cashobjcontainer keeps its inspector
        // value.
        if (_Cashrewardobj)
        {
            // Ten copies are made up front and hidden, so showing cash later only moves and
            // activates one instead of instantiating a new object.
            _Cashobjcontainer = new GameObject[10];
            for (int i = 0; i < _Cashobjcontainer.Length; i++)
            {
                _Cashobjcontainer[i] = Instantiate(_Cashrewardobj, Vector3.zero, Quaternion.identity);
                _Cashobjcontainer[i].SetActive(false);
            }
        }
        // Uses the shared UIcontrol.Obj in place of the inspector reference when it exists.
        if (UIcontrol.Obj)
        {
            _UIcontrolobj = UIcontrol.Obj;
        }
    }

    /// <summary>
    /// Shows the mission panel with the current _Missiondescription; it is called at the end of
    /// every Assignmissiondetalis.
    /// </summary>
    public void Showmissionpopupnow()
    {
        _UIcontrolobj._Missionobj.SetActive(true);
        _UIcontrolobj._Assignmissiontext.text = _Missiondescription;
        _UIcontrolobj.Showmissionnow();
    }
    void Showmissionfinish()
    {
        // No completion popup is shown while a level failure is active.
        if (LevelFail.Instance && LevelFail.Instance.Islevelfail)
        {
            return;
        }
        _UIcontrolobj._Missionobj.SetActive(true);
        _UIcontrolobj.Showmissioncompleteset();
    }

    void Update()
    {
        // These key presses only write log messages; no counter changes.
        if (Input.GetKeyDown(KeyCode.A))
        {
            Debug.Log("Person killed...");
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            Debug.Log("Cops killed...");
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            Debug.Log("Player_Personkilledbyvechicle killed...");
        }
    }
    /// <summary>
    /// Missioncount is a mission number from 1 to 15 and uses slot Missioncount - 1. When the
    /// static counter has reached its target, the slot is cleared, Levelcompletecount goes up and
    /// the finish popup shows. Clearing the slot is what stops CheckLevelstatus from counting the
    /// same mission again on the next raise. Example: with TotalCopskilled 3, case 2 finishes on
    /// the first check after Player_TotalCopskilled reaches 3. Numbers outside 1 to 15 do nothing.
    /// </summary>
    public void CheckMissionstatus(int Missioncount)
    {
        switch (Missioncount)
        {
            case 1:
                if (Player_TotalPersonskilled >= TotalPersonskilled)
                {
                    Levelcompletecount++;
                    Missionassigned[0] = 0;
                    Debug.Log("Person ...");
                    Showmissionfinish();
                }
                break;
            case 2:
                if (Player_TotalCopskilled >= TotalCopskilled)
                {
                    Missionassigned[1] = 0;
                    Levelcompletecount++;
                    Debug.Log("Cops...");
                    Showmissionfinish();
                }
                break;
            case 3:
                if (Player_TotalPersonkilledbyvechilce >= TotalPersonkilledbyvechilce)
                {
                    Missionassigned[2] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 4:
                if (Player_TotalCopskilledbyvechilce >= TotalCopskilledbyvechilce)
                {
                    Missionassigned[3] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 5:
                if (Player_TotalVechilcedestroyed >= TotalVechilcedestroyed)
                {
                    Missionassigned[4] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 6:
                if (Player_TotalMachinesdestroyed >= TotalMachinesdestroyed)
                {
                    Missionassigned[5] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 7:
                if (Player_TotalSpecificVehilcesdestroyed >= TotalSpecificVehilcesdestroyed)
                {
                    Missionassigned[6] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 8:
                if (Player_TotalChoppersdestroyed >= TotalChoppersdestroyed)
                {
                    Missionassigned[7] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 9:
                if (Player_TotalAIplayerskilled >= TotalAIplayerskilled)
                {
                    Missionassigned[8] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 10:
                if (Player_TotalAIcopskilled >= TotalAIcopskilled)
                {
                    Missionassigned[9] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 11:
                if (Player_TotalSpecificobjectscollected >= TotalSpecificobjectscollected)
                {
                    Missionassigned[10] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 12:
                // Cash uses the same >= rule, so going past the target also completes the mission;
                // the log prints the total reached.
                if (Player_TotalCashcollected >= TotalCashcollected)
                {
                    Missionassigned[11] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by Total ..." + Player_TotalCashcollected);
                    Showmissionfinish();
                }
                break;
            case 13:
                if (Player_TotalObjectsTransported >= TotalObjectsTransported)
                {
                    Missionassigned[12] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            case 14:
                if (Player_TotalVechilcesTransported >= TotalVechilcesTransported)
                {
                    Missionassigned[13] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by vechile...");
                    Showmissionfinish();
                }
                break;
            // The reach target is compared as a count like the others, though its description
            // names no number.
            case 15:
                if (Player_Totalreachpoints >= Totalreachpoints)
                {
                    Missionassigned[14] = 0;
                    Levelcompletecount++;
                    Debug.Log("Player by reached...");
                    Showmissionfinish();
                }
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Handler type for _checknowref; raising the event makes every subscribed Leveltarget re-check
    /// its armed missions.
    /// </summary>
    public delegate void Checknow();
    public static event Checknow _checknowref;
    /// <summary>
    /// Runs through _checknowref. It checks every armed slot in index order, then compares finished
    /// missions with the target. Example: three Showmissionnow children set the target to 3; when
    /// the third mission's counter reaches its goal, Levelcompletecount becomes 3 and the
    /// level-complete screen shows.
    /// </summary>
    public void CheckLevelstatus()
    {

        if (Islevelcompleted)
        {
            return;
        }
        // Slot i stands for mission number i + 1.
        for (int i = 0; i < Missionassigned.Length; i++)
        {
            if (Missionassigned[i] == 1)
            {
                CheckMissionstatus(i + 1);
            }
        }
        if (Levelcompletecount >= Targetlevelcompletecount)
        {
            Debug.Log("Level complete");
            Islevelcompleted = true;
            _UIcontrolobj.Showlevelcomplete();
        }
    }

    /// <summary>
    /// Arms one mission type, numbered 1 to 15 as in CheckMissionstatus. Only when the target is
    /// above zero does it set the slot, zero the matching static counter so that earlier progress
    /// does not count, and write a singular or plural description. The popup shows in every case.
    /// Arming a finished mission again lets it add to Levelcompletecount a second time.
    /// </summary>
    public void Assignmissiondetalis(int Missiontype)
    {
        Debug.Log("Mission type " + Missiontype);
        switch (Missiontype)
        {
            case 1:
                if (TotalPersonskilled > 0)
                {
                    Missionassigned[0] = 1;
                    Player_TotalPersonskilled = 0;
                    if (TotalPersonskilled > 1)
                    {
                        _Missiondescription = "Kill " + TotalPersonskilled + " persons";

                    }
                    else
                    {
                        _Missiondescription = "Kill " + TotalPersonskilled + " person";
                    }

                }
                break;
            case 2:
                if (TotalCopskilled > 0)
                {
                    Missionassigned[1] = 1;
                    Player_TotalCopskilled = 0;


                    if (TotalCopskilled > 1)
                    {
                        _Missiondescription = "Shoot " + TotalCopskilled + " Cops";

                    }

                    else
                    {
                        _Missiondescription = "Shoot " + TotalCopskilled + " Cop";
                    }
                }
                break;
            case 3:
                if (TotalPersonkilledbyvechilce > 0)
                {
                    Missionassigned[2] = 1;
                    Player_TotalPersonkilledbyvechilce = 0;

                    if (TotalPersonkilledbyvechilce > 1)
                    {
                        _Missiondescription = "Kill " + TotalPersonkilledbyvechilce + " People using Vehicle";

                    }
                    else
                    {
                        _Missiondescription = "Kill " + TotalPersonkilledbyvechilce + " person using Vehicle";
                    }
                }
                break;
            case 4:
                if (TotalCopskilledbyvechilce > 0)
                {
                    Missionassigned[3] = 1;
                    Player_TotalCopskilledbyvechilce = 0;


                    if (TotalCopskilledbyvechilce > 1)
                    {
                        _Missiondescription = "Kill " + TotalCopskilledbyvechilce + " Cops using Vehicle";

                    }
                    else
                    {
                        _Missiondescription = "Kill " + TotalCopskilledbyvechilce + " Cop using Vehicle ";
                    }
                }
                break;
            case 5:
                if (TotalVechilcedestroyed > 0)
                {
                    Missionassigned[4] = 1;
                    Player_TotalVechilcedestroyed = 0;


                    if (TotalVechilcedestroyed > 1)
                    {
                        _Missiondescription = "Destroy " + TotalVechilcedestroyed + " vehicles";

                    }
                    else
                    {
                        _Missiondescription = "Destroy " + TotalVechilcedestroyed + " vehicle ";
                    }
                }
                break;
            case 6:
                if (TotalMachinesdestroyed > 0)
                {
                    Missionassigned[5] = 1;
                    Player_TotalMachinesdestroyed = 0;


                    if (TotalMachinesdestroyed > 1)
                    {
                        _Missiondescription = "Destroy " + TotalMachinesdestroyed + " ATMs";

                    }
                    else
                    {
                        _Missiondescription = "Destroy " + TotalMachinesdestroyed + " ATM ";
                    }
                }
                break;
            case 7:
                if (TotalSpecificVehilcesdestroyed > 0)
                {
                    Missionassigned[6] = 1;
                    Player_TotalSpecificVehilcesdestroyed = 0;

                    if (TotalSpecificVehilcesdestroyed > 1)
                    {
                        _Missiondescription = "Destroy  these target " + TotalSpecificVehilcesdestroyed + " vehicles";

                    }
                    else
                    {
                        _Missiondescription = "Destroy  these target " + TotalSpecificVehilcesdestroyed + " vehicle ";
                    }
                }
                break;
            case 8:
                if (TotalChoppersdestroyed > 0)
                {
                    Missionassigned[7] = 1;
                    Player_TotalChoppersdestroyed = 0;


                    if (TotalChoppersdestroyed > 1)
                    {
                        _Missiondescription = "Demolish the " + TotalChoppersdestroyed + " choppers";

                    }
                    else
                    {
                        _Missiondescription = "Demolish the " + TotalChoppersdestroyed + " chopper ";
                    }
                }
                break;
            case 9:
                if (TotalAIplayerskilled > 0)
                {
                    Missionassigned[8] = 1;
                    Player_TotalAIplayerskilled = 0;

                    if (TotalAIplayerskilled > 1)
                    {
                        _Missiondescription = "Kill " + TotalAIplayerskilled + " gangsters";

                    }
                    else
                    {
                        _Missiondescription = "Kill " + TotalAIplayerskilled + " gangster ";
                    }
                }
                break;
            case 10:
                if (TotalAIcopskilled > 0)
                {
                    Missionassigned[9] = 1;
                    Player_TotalAIcopskilled = 0;

                    if (TotalAIcopskilled > 1)
                    {
                        _Missiondescription = "Kill " + TotalAIcopskilled + " Cops";

                    }
                    else
                    {
                        _Missiondescription = "Kill " + TotalAIcopskilled + " Cop ";
                    }
                }
                break;
            case 11:
                if (TotalSpecificobjectscollected > 0)
                {
                    Missionassigned[10] = 1;
                    Player_TotalSpecificobjectscollected = 0;


                    if (TotalSpecificobjectscollected > 1)
                    {
                        _Missiondescription = "Collect " + TotalSpecificobjectscollected + " suitcases";

                    }
                    else
                    {
                        _Missiondescription = "Collect " + TotalSpecificobjectscollected + "  suitcase";
                    }
                }
                break;
            case 12:
                if (TotalCashcollected > 0)
                {
                    Missionassigned[11] = 1;
                    Player_TotalCashcollected = 0;
                    // The cash text has no singular form.
                    _Missiondescription = "Earn " + TotalCashcollected + " Cash";
                }
                break;
            case 13:
                if (TotalObjectsTransported > 0)
                {
                    Missionassigned[12] = 1;
                    Player_TotalObjectsTransported = 0;

                    if (TotalObjectsTransported > 1)
                    {
                        _Missiondescription = "Collect " + TotalObjectsTransported + " targets";

                    }
                    else
                    {
                        _Missiondescription = "Collect " + TotalObjectsTransported + "  target ";
                    }
                }
                break;
            case 14:
                if (TotalVechilcesTransported > 0)
                {
                    Missionassigned[13] = 1;
                    Player_TotalVechilcesTransported = 0;

                    if (TotalVechilcesTransported > 1)
                    {
                        _Missiondescription = "Transport " + TotalVechilcesTransported + " vehicles to location";

                    }
                    else
                    {
                        _Missiondescription = "Transport " + TotalVechilcesTransported + "  vehicle to location";
                    }
                }
                break;
            case 15:
                if (Totalreachpoints > 0)
                {
                    Missionassigned[14] = 1;
                    Player_Totalreachpoints = 0;
                    _Missiondescription = "Reach  destination";
                }
                break;
            default:
                break;
        }
        Showmissionpopupnow();
    }

    /// <summary>
    /// Places a pooled reward at Postion. If the current slot is inactive it is used; otherwise the
    /// index moves on, wrapping from the last slot to 0, and that object is activated and moved
    /// even if it is still in use. Example: with all ten active and _Poolcount at 9, the index
    /// becomes 0 and object 0 jumps to the new spot. An empty pool is skipped.
    /// </summary>
    public void Showcashobjnow(Vector3 Postion)
    {
        if (_Cashobjcontainer.Length > 0)
        {
            if (!_Cashobjcontainer[_Poolcount].activeSelf)
            {
                _Cashobjcontainer[_Poolcount].SetActive(true);
                _Cashobjcontainer[_Poolcount].transform.position = Postion;
            }
            else
            {
                if (_Poolcount < _Cashobjcontainer.Length - 1)
                {
                    _Poolcount++;
                }
                else
                {
                    _Poolcount = 0;
                }
                _Cashobjcontainer[_Poolcount].SetActive(true);
                _Cashobjcontainer[_Poolcount].transform.position = Postion;
            }
        }
    }


}
