using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Choppergun : MonoBehaviour
{
    public int Health = 100;
    public int Reducehealth = 5;
    public Chopperstatus _state;
    public GameObject[] _Guneffects;
    public GameObject _playerobj;
    public GameObject _Shootdirectonobj;


    public GameObject _Lookset1;
    public GameObject _Lookset2;
    private int Initialhealth;
    private int Layermaskval;
    private RaycastHit hit;
    public bool Isdead;
    public bool Isshooting;
    public float Patroltimer;
    public float Checkpatroltime;
    public float Shoottimer;
    public float Checkshoottimer;
    public float Shootiterationtime = 0.5f;
    public float Reloadtime;
    public float checkreloadtime;

    public GameObject Movepointscontainer;
    public GameObject[] _Allpoints;
    private GameObject Movepos;

    private Vector3 pos;
    private Vector3 Newdir;
    private Vector3 Currentrot;
    private Vector3 _looksetpos;
    public GameObject[] _Shootparticles;

    public Rigidbody _Thisrigidbody;
    public GameObject _smokeobj;
    public GameObject _Fireobj;
    public GameObject _Explosionobj;
    public Animator _Thisanimator;

    public AudioSource _Thisaudio;
    public AudioClip[] _clips;

    public Checkplayerhealth _Checkplayerhealthobj;



    void Start()
    {
        if (Checkplayerhealth.obj)
        {
            _playerobj = Checkplayerhealth.obj._Shoottargetobj;
            _Checkplayerhealthobj = Checkplayerhealth.obj;
        }

        Initialhealth = Health;
        _Allpoints = new GameObject[Movepointscontainer.transform.childCount];
        int g = 0;
        foreach (Transform child in Movepointscontainer.transform)
        {
            _Allpoints[g] = child.gameObject;
            g++;
            if (child.GetComponent<Renderer>())
                child.GetComponent<Renderer>().enabled = false;
        }

        Layermaskval = 1;
        Layermaskval = ~Layermaskval;
        CancelInvoke("Shootraycastnow");

        Changepoint();

        _state = Chopperstatus.Patrol;

        InvokeRepeating("Changepoint", 1, 6);


        if (GetComponent<Rigidbody>())
            _Thisrigidbody = GetComponent<Rigidbody>();

        _smokeobj.SetActive(false);
        _Fireobj.SetActive(false);
        _Explosionobj.SetActive(false);
        Shootparticlestatus(false);

        transform.parent = null;


        if (_Thisaudio == null)
        {
            gameObject.AddComponent<AudioSource>();
            _Thisaudio = GetComponent<AudioSource>();
            _Thisaudio.spatialBlend = 1;
            _Thisaudio.dopplerLevel = 0;
            _Thisaudio.minDistance = 15;
            _Thisaudio.maxDistance = 20;
            _Thisaudio.playOnAwake = false;
            Playsound(0);
        }

    }

    public void Checkhealth()
    {
        if (Isdead)
            return;

        if (Health >= 0)
        {
            Health -= Reducehealth;
            if (!Isshooting)
            {
                Isshooting = true;
                _state = Chopperstatus.Shoot;

                _Lookset1.SetActive(true);
                _Lookset2.SetActive(true);
            }
            if (Health <= Initialhealth / 4)
            {
                if(_Fireobj)
                _Fireobj.SetActive(true);
            }
            if (Health <= Initialhealth / 2)
            {
                if (_smokeobj)
                    _smokeobj.SetActive(true);
            }
        }

        if (Health <= 0)
        {
            //dead..
            Isdead = true;
            _state = Chopperstatus.Dead;
            Playsound(1);

            if (!GetComponent<Rigidbody>())
                gameObject.AddComponent<Rigidbody>();


            _Shootdirectonobj.SetActive(false);
            _Explosionobj.SetActive(true);
            _Lookset1.SetActive(false);
            _Lookset2.SetActive(false);
            Invoke("Disbaleeffects", 5);
            if (_Thisanimator)
                _Thisanimator.SetTrigger("Fallnow");

            if (Leveltarget.obj) {
                Leveltarget.Player_TotalChoppersdestroyed++;

                Leveltarget.obj.CancelInvoke("CheckLevelstatus");
                Leveltarget.obj.Invoke("CheckLevelstatus", 6);
            }

        }
        Debug.Log("Reducing health...");


    }

    void Patroling()
    {
        if (_state != Chopperstatus.Patrol)
            _state = Chopperstatus.Patrol;

        Movetopos(Movepos, 2);
    }
    void Changepoint()
    {
        Movepos = _Allpoints[Random.Range(0, _Allpoints.Length)];
    }

    void Refillingstate()
    {
        if (_state != Chopperstatus.Refillmode)
            _state = Chopperstatus.Refillmode;

        if (checkreloadtime <= 0)
        {
            Shootparticlestatus(false);
        }
        checkreloadtime = checkreloadtime + Time.deltaTime;
        if (checkreloadtime > Reloadtime)
        {
            checkreloadtime = 0;
            _state = Chopperstatus.Shoot;
        }
    }

    void Shootnow()
    {
        if (_state != Chopperstatus.Shoot)
            _state = Chopperstatus.Shoot;

        if (Checkshoottimer <= 0)
        {
            CancelInvoke("Shootraycastnow");
            Shootraycastnow();
            Shootparticlestatus(true);
        }
        Checkshoottimer = Checkshoottimer + Time.deltaTime;
        if (Checkshoottimer >= Shoottimer)
        {
            Checkshoottimer = 0;
            _state = Chopperstatus.Refillmode;
            CancelInvoke("Shootraycastnow");
        }

        Movetopos(Movepos, 0.5f);
    }
    void Deadstate()
    {
        Debug.Log("Dead");
    }
    void Update()
    {

        if (Isdead)
            return;


#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.S))
        {
            _state = Chopperstatus.Shoot;
            Isshooting = true;
        }
#endif

        switch (_state)
        {
            case Chopperstatus.Patrol:
                Patroling();
                break;
            case Chopperstatus.Refillmode:
                Refillingstate();
                break;
            case Chopperstatus.Shoot:
                Shootnow();
                break;
            case Chopperstatus.Dead:
                Deadstate();
                break;
        }

    }

    public enum Chopperstatus
    {
        Patrol,
        Shoot,
        Dead,
        Refillmode
    }

    void Shootraycastnow()
    {
        if (Isdead)
            return;

        if (_Checkplayerhealthobj && _Checkplayerhealthobj.Isdead)
        {
            Isshooting = false;
            _state = Chopperstatus.Patrol;


            _Lookset1.SetActive(false);
            _Lookset2.SetActive(false);
            return;
        }


        pos = _playerobj.transform.position - _Shootdirectonobj.transform.position;
        Newdir = Quaternion.LookRotation(pos).eulerAngles;

        _Shootdirectonobj.transform.rotation = Quaternion.Euler(Newdir);


        if (Physics.Raycast(_Shootdirectonobj.transform.position, _Shootdirectonobj.transform.forward, out hit, 1000, Layermaskval))
        {
            Debug.Log("Player hit " + hit.transform.tag);
            if (hit.transform.tag == "Player")
            {
                Debug.Log("Player hit");
                hit.transform.root.SendMessageUpwards("Checkhealth", SendMessageOptions.DontRequireReceiver);
            }
            if (hit.transform.tag == "Vehicle")
            {
                Debug.Log("Player hit");
                hit.transform.root.SendMessageUpwards("Checkhealth", SendMessageOptions.DontRequireReceiver);
            }
        }

        Invoke("Shootraycastnow", Shootiterationtime);
        StopCoroutine("Enablebulleteffects");
        StartCoroutine("Enablebulleteffects");
    }

    IEnumerator Enablebulleteffects()
    {

        for (int c = 0; c < 5; c++)
        {
            yield return new WaitForSeconds(0.1f);
            _Guneffects[Random.Range(0, _Guneffects.Length)].SetActive(true);

        }

    }
    void Movetopos(GameObject obj, float speed)
    {
        transform.position = Vector3.MoveTowards(transform.position, obj.transform.position, speed * Time.deltaTime);

        //lerp rotation..

        if (!Isshooting)
        {
            pos = obj.transform.position - transform.position;
            Newdir = Quaternion.LookRotation(pos).eulerAngles;

            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(Newdir), 0.15f * Time.deltaTime);

        }
        else
        {

            pos = _playerobj.transform.position - transform.position;
            Newdir = Quaternion.LookRotation(pos).eulerAngles;
            Currentrot = transform.eulerAngles;

            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(Currentrot.x, Newdir.y, Currentrot.z), 1 * Time.deltaTime);


            _looksetpos = _playerobj.transform.position - _Lookset1.transform.position;
            Newdir = Quaternion.LookRotation(_looksetpos).eulerAngles;

            _Lookset1.transform.rotation = Quaternion.Lerp(_Lookset1.transform.rotation, Quaternion.Euler(Newdir), 1 * Time.deltaTime);

            _looksetpos = _playerobj.transform.position - _Lookset2.transform.position;
            Newdir = Quaternion.LookRotation(_looksetpos).eulerAngles;

            _Lookset2.transform.rotation = Quaternion.Lerp(_Lookset2.transform.rotation, Quaternion.Euler(Newdir), 1 * Time.deltaTime);



        }

    }

    void Shootparticlestatus(bool _Status)
    {
        for (int c = 0; c < _Shootparticles.Length; c++)
        {
            _Shootparticles[c].SetActive(_Status);
        }
    }

    void Disbaleeffects()
    {
        _smokeobj.SetActive(false);
        _Fireobj.SetActive(false);
        _Explosionobj.SetActive(false);
    }

    void Playsound(int index)
    {
        if (index == 0)
        {
            _Thisaudio.loop = true;
            _Thisaudio.clip = _clips[index];
            _Thisaudio.Play();
        }
        else
        {
            _Thisaudio.loop = false;
            _Thisaudio.clip = _clips[index];
            _Thisaudio.Play();
        }
    }
}
