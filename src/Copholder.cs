using System.Collections.Generic;
using UnityEngine;

public class Copholder : MonoBehaviour
{
    public List<Copshoot> _Copshootref;
    public bool[] _Enableshootnow;


    public static Copholder _Copholderref;

    private void Awake()
    {
        _Copholderref = this;
    }
    public Checkplayerhealth _Checkplayerobj;

    void Start()
    {
        foreach (Transform child in transform)
        {
            if (child.GetComponent<Copshoot>())
                _Copshootref.Add(child.GetComponent<Copshoot>());
        }

        if (Checkplayerhealth.obj)
        {

            for (int d = 0; d < _Copshootref.Count; d++)
            {
                _Checkplayerobj = Checkplayerhealth.obj;
                _Copshootref[d]._Playerobj = Checkplayerhealth.obj._Shoottargetobj.gameObject;
                _Copshootref[d]._Copholderref = this;

            }
        }


        for (int d = 0; d < _Copshootref.Count; d++)
        {
            _Copshootref[d].transform.parent = null;
        }

    }

    public void EnableAILevels(int Number)
    {
        for (int d = 0; d < _Copshootref.Count; d++)
        {
            if (Number == _Copshootref[d].AIlevel)
            {
                _Copshootref[d].Enableshootnow();
            }
        }

    }

    void Update()
    {
        for (int d = 0; d < _Copshootref.Count; d++)
        {
            _Copshootref[d].UpdateMe();
        }
#if UNITY_EDITOR
        if (Input.GetKeyDown(KeyCode.Space))
        {
            EnableAILevels(1);
        }
#endif


        if (_Checkplayerobj && _Checkplayerobj.Isdead)
        {
            for (int d = 0; d < _Copshootref.Count; d++)
            {
                if (_Copshootref[d] && !_Copshootref[d].Isdead)
                {
                    _Copshootref[d].Normalmode();
                }
            }
        }
    }
}
