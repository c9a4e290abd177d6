using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Copshoot : MonoBehaviour
{
    public enum Enemystate
    {
        Idle,
        Walk,
        Run,
        Shoot,
        Dead,
        Hurt
    }
    public Enemystate _enemystate;
    public Animator _Thisanim;

    public int Healthvalue = 100;

    public int AIlevel = 1;//as per level, shots are enabled....

    public int Damagevalue = 5;

    public float Idletiemr = 3;
    public float Runtimer = 3;
    public float Shoottimer = 3;
    public float Walktimer = 3;

    public GameObject _Shootparticle;
    public bool IsShooting;
    public float Shootiterationtime = 0.5f;
    public bool Isdead;

    public float _calculateidletime;
    public float _calculateruntimer;
    public float _calculateshoottime;
    public float _calculatewalktime;

    int Initialthealth;

    public GameObject _Playerobj;


    [Header("Cop points")]
    public GameObject _Pointscontainer;
    public GameObject _Movepos;
    public GameObject _Shootdiretionobj;
    public GameObject[] _Allpoints;

    public GameObject[] _Guneffects;


    public Rigidbody _Thisrigid;
    public Rigidbody[] Allragdolls;


    public bool Ischase;
    public Copholder _Copholderref;

    private Vector3 pos;
    private Vector3 Newdir;
    private Quaternion _thisrot;
    private RaycastHit hit;
    public List<Vector3> _Playercurrentpos;
    private bool Isfirenow;
    private bool Isfollowing;
    private int count;
    private Vector3 _Reachpos;







    // Use this for initialization
    void Start()
    {

        Initialthealth = Healthvalue;
        _enemystate = Enemystate.Idle;
        _Allpoints = new GameObject[_Pointscontainer.transform.childCount];
        int g = 0;
        foreach (Transform child in _Pointscontainer.transform)
        {
            _Allpoints[g] = child.gameObject;
            g++;
        }

        _Movepos = _Allpoints[Random.Range(0, _Allpoints.Length)];

        if (GetComponent<Rigidbody>())
            _Thisrigid = GetComponent<Rigidbody>();

        _Shootparticle.SetActive(false);

        Ragdollstatus(true);
        Shoottimer = Random.Range(2.5f, 3.5f);
        Runtimer = Random.Range(1, 1.5f);

        Layermaskval = 1;
        Layermaskval = ~Layermaskval;

        for (int d = 0; d < _Guneffects.Length; d++)
        {
            _Guneffects[d].SetActive(false);
        }

        if (Ischase)
        {
            gameObject.AddComponent<BoxCollider>();
            GetComponent<BoxCollider>().size = new Vector3(2, 0.25f, 2);
            gameObject.AddComponent<Rigidbody>();
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
        }

    }



    public void UpdateMe()
    {
        if (_enemystate == Enemystate.Dead)
            return;


#if UNITY_EDITOR
        if (Input.GetKey(KeyCode.S))
        {
            _enemystate = Enemystate.Shoot;
        }
#endif



        if (!Ischase)
        {
            switch (_enemystate)
            {
                case Enemystate.Idle:
                    Idlestate();
                    break;
                case Enemystate.Walk:
                    walkstate();
                    break;
                case Enemystate.Run:
                    Runstate();
                    break;
                case Enemystate.Shoot:
                    Shootstate();
                    break;
                case Enemystate.Dead:
                    Idlestate();
                    break;
                case Enemystate.Hurt:
                    Hurtstate();
                    break;
            }
        }
        else
        {
            Chasecop();
        }
    }

    private bool Ishurt;


    void Idlestate()
    {
        if (_calculateidletime <= 0)
        {
            Idleanimations();
        }

        _calculateidletime = _calculateidletime + Time.deltaTime;
        if (_calculateidletime >= Idletiemr)
        {
            _calculateidletime = 0;
            _enemystate = Enemystate.Walk;
        }



    }

    void walkstate()
    {
        if (_calculatewalktime <= 0)
        {
            Walknow();
            Changepoints();
        }

        Movetopos(_Movepos, 1);
        _calculatewalktime = _calculatewalktime + Time.deltaTime;
        if (_calculatewalktime >= Walktimer)
        {
            _calculatewalktime = 0;
            _enemystate = Enemystate.Idle;
        }
    }

    void Runstate()
    {
        if (_calculateruntimer <= 0)
        {
            Rundanimation();
            Changepoints();

        }
        if (!Ischase)
            Movetopos(_Movepos, 5);
        _calculateruntimer = _calculateruntimer + Time.deltaTime;
        if (_calculateruntimer >= Runtimer)
        {
            _calculateruntimer = 0;
            _enemystate = Enemystate.Shoot;

        }
    }

    void Shootstate()
    {
        if (_calculateshoottime <= 0)
        {
            Shootnow();
            Shootraycastnow();
        }

        _calculateshoottime = _calculateshoottime + Time.deltaTime;
        if (_calculateshoottime >= Shoottimer)
        {
            int Number = Random.Range(0, 101);
            _calculateshoottime = 0;
            _enemystate = Enemystate.Run;
            Rundanimation();

        }


        pos = _Playerobj.transform.position - transform.position;
        _thisrot = transform.rotation;
        Newdir = Quaternion.LookRotation(pos).eulerAngles;

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(_thisrot.eulerAngles.x, Newdir.y, _thisrot.eulerAngles.z), 10 * Time.deltaTime);
    }


    public void Destroyimmediatly()
    {
        Healthvalue = Healthvalue - Initialthealth;
        Reducehealth();
    }

    public void Reducehealth()
    {
        if (Isdead)
            return;

        if (Healthvalue >= 0)
        {
            Healthvalue = Healthvalue - Damagevalue;
            Enableshootnow();
            if (_Copholderref)
                _Copholderref.EnableAILevels(AIlevel);
        }
        if (Healthvalue <= 0)
        {
            //dead..
            Isdead = true;
            _Shootparticle.SetActive(false);
            _enemystate = Enemystate.Dead;
            _Thisanim.enabled = false;
            Ragdollstatus(false);
            Invoke("Disableit", 5);
            if (Leveltarget.obj)
            {
                Leveltarget.Player_TotalAIcopskilled++;
                Leveltarget.obj.CancelInvoke("CheckLevelstatus");
                Leveltarget.obj.Invoke("CheckLevelstatus", 2);
            }
        }

    }
    void Deadstate()
    {
        _enemystate = Enemystate.Dead;
    }

    void Hurtstate()
    {
        _enemystate = Enemystate.Hurt;

    }
    void Rebindeanimator()
    {
        CancelInvoke("Shootraycastnow");
        _Shootparticle.SetActive(false);
        _Thisanim.Rebind();
    }

    void Idleanimations()
    {
        Rebindeanimator();
        _Thisanim.SetTrigger("Idle" + Random.Range(1, 4));
    }

    void Rundanimation()
    {

        Rebindeanimator();
        _Thisanim.SetTrigger("Run");
    }

    void Shootnow()
    {
        Rebindeanimator();
        _Thisanim.SetTrigger("Shoot");
        _Shootparticle.SetActive(true);
    }
    void Walknow()
    {
        Rebindeanimator();
        _Thisanim.SetTrigger("Walk");
    }


    void Hurtnowanimation()
    {
        Rebindeanimator();
        _Thisanim.SetTrigger("Hurt");

    }
    void Changepoints()
    {
        _Movepos = _Allpoints[Random.Range(0, _Allpoints.Length)];
    }

    void Movetopos(GameObject obj, float speed)
    {

        transform.position = Vector3.MoveTowards(transform.position, obj.transform.position, speed * Time.deltaTime);
        pos = obj.transform.position - transform.position;
        Newdir = Quaternion.LookRotation(pos).eulerAngles;
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(Newdir), 10 * Time.deltaTime);
    }

    int Layermaskval;
    void Shootraycastnow()
    {
        if (Isdead)
            return;

        pos = _Playerobj.transform.position - _Shootdiretionobj.transform.position;
        Newdir = Quaternion.LookRotation(pos).eulerAngles;

        _Shootdiretionobj.transform.rotation = Quaternion.Euler(Newdir);


        if (Physics.Raycast(_Shootdiretionobj.transform.position, _Shootdiretionobj.transform.forward, out hit, 50, Layermaskval))
        {

            if (hit.transform.tag == "Player")
            {
                hit.transform.root.SendMessageUpwards("Checkhealth", SendMessageOptions.DontRequireReceiver);
            }
            if (hit.transform.tag == "Vehicle")
            {
                hit.transform.root.SendMessageUpwards("Checkhealth", SendMessageOptions.DontRequireReceiver);
            }

        }
        Invoke("Shootraycastnow", Shootiterationtime);
        StopCoroutine("Enablebulleteffects");
        StartCoroutine("Enablebulleteffects");
    }

    public void Enableshootnow()
    {
        if (!IsShooting)
        {
            IsShooting = true;
            _enemystate = Enemystate.Shoot;
        }
    }

    void Ragdollstatus(bool status)
    {
        for (int d = 0; d < Allragdolls.Length; d++)
        {
            if (Allragdolls[d].GetComponent<Rigidbody>())
            {
                Allragdolls[d].GetComponent<Rigidbody>().isKinematic = status;
            }
        }
    }

    void Disableit()
    {
        gameObject.SetActive(false);
    }

    public void Normalmode()
    {
        CancelInvoke("Shootraycastnow");
        IsShooting = false;
        _enemystate = Enemystate.Idle;
    }

    public void Recoverfromhurt()
    {
        Ishurt = false;
        _enemystate = Enemystate.Shoot;
    }



    IEnumerator Enablebulleteffects()
    {

        yield return new WaitForSeconds(0.1f);
        _Guneffects[Random.Range(0, _Guneffects.Length)].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        _Guneffects[Random.Range(0, _Guneffects.Length)].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        _Guneffects[Random.Range(0, _Guneffects.Length)].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        _Guneffects[Random.Range(0, _Guneffects.Length)].SetActive(true);
    }


    public bool Iscop;

    void Chasecop()
    {
        if (IsShooting)
        {
            if (Vector3.Distance(transform.position, _Playerobj.transform.position) < 10)
            {
                if (!Isfirenow)
                {
                    _enemystate = Enemystate.Shoot;
                    Isfirenow = true;
                    Isfollowing = false;
                    if (_calculateshoottime <= 0)
                    {
                        Shootnow();
                        Shootraycastnow();
                    }
                    CancelInvoke("Saveposnow");
                    _Playercurrentpos.Clear();
                    count = 0;
                    _calculateruntimer = 0;
                }

                pos = _Playerobj.transform.position - transform.position;
                _thisrot = transform.rotation;
                Newdir = Quaternion.LookRotation(pos).eulerAngles;

                transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(_thisrot.eulerAngles.x, Newdir.y, _thisrot.eulerAngles.z), 10 * Time.deltaTime);
            }
            else
            {
                if (!Isfollowing)
                {
                    _enemystate = Enemystate.Run;
                    Isfollowing = true;
                    CancelInvoke("Shootraycastnow");

                    Saveposnow();
                    InvokeRepeating("Saveposnow", 0, 1);
                    if (_calculateruntimer <= 0)
                    {
                        Rundanimation();
                    }

                    Isfirenow = false;
                    _calculateshoottime = 0;
                }

                if (_Playercurrentpos.Count > 0)
                {
                    for (int d = 0; d < _Playercurrentpos.Count; d++)
                    {
                        if (Vector3.Distance(_Playercurrentpos[d], transform.position) < 8)
                        {
                            _Reachpos = _Playercurrentpos[d];
                        }
                    }
                }


                transform.position = Vector3.MoveTowards(transform.position, _Reachpos, 4.5f * Time.deltaTime);
            }


            //look 
            pos = _Playerobj.transform.position - transform.position;
            Newdir = Quaternion.LookRotation(pos).eulerAngles;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(Newdir), 10 * Time.deltaTime);

        }
        else
        {
            walkstate();
        }
    }

    void Saveposnow()
    {
        Vector3 _Addpos = _Playerobj.transform.parent.position;
        _Addpos.x = _Addpos.x + Random.Range(0.5f, 1.5f);
        _Addpos.z = _Addpos.z + Random.Range(0.5f, 1.5f);

        _Playercurrentpos.Add(_Addpos);
        _Reachpos = _Addpos;
    }
}
