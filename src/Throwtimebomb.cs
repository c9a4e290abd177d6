/*
 * Lets the player place bombs with T and set off every placed bomb with B. Thrownow instantiates a
 * bomb, records it in _Bombcontainer and positions it; Explodenow triggers each recorded bomb's
 * Checkparent and then clears the list.
 */
using System.Collections.Generic;
using UnityEngine;
public class Throwtimebomb : MonoBehaviour
{



    public GameObject _Bombprefab, _Instancepos;
    public List<GameObject> _Bombcontainer;
    RaycastHit hit;
    void Start()
    {


    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            Thrownow();
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            Explodenow();
        }
    }

    void Thrownow()
    {
        GameObject Instantiateobj = Instantiate(_Bombprefab);
        _Bombcontainer.Add(Instantiateobj);
        // Casts up to 10 units ahead of _Instancepos. On a hit the bomb sits at the hit point;
        // otherwise it goes 6 units ahead and 1 unit lower.
        if (Physics.Raycast(_Instancepos.transform.position, _Instancepos.transform.forward, out hit, 10))
        {
            if (hit.transform != null)
            {
                Instantiateobj.transform.position = hit.point;
                Debug.Log("hitted something");

            }
        }
        else
        {
            Debug.Log("Pos " + transform.position);
            Instantiateobj.transform.position = _Instancepos.transform.position + _Instancepos.transform.forward.normalized * 6;
            Vector3 _Temppos = Instantiateobj.transform.position;
            _Temppos.y--;
            Instantiateobj.transform.position = _Temppos;
        }
    }

    void Explodenow()
    {
        if (_Bombcontainer.Count > 0)
        {
            for (int i = 0; i < _Bombcontainer.Count; i++)
            {

                if (_Bombcontainer[i].GetComponent<Checkparent>())
                {
                    _Bombcontainer[i].GetComponent<Checkparent>().Particle.SetActive(true);
                    _Bombcontainer[i].GetComponent<Checkparent>().Explodesurroundings();
                    _Bombcontainer[i].GetComponent<Renderer>().enabled = false;
                    _Bombcontainer[i].GetComponent<Checkparent>().Invoke("Disableit", 2);
                }
            }
            // The list is emptied even of bombs without Checkparent, so each bomb is set off at
            // most once. Disableit is invoked on each exploded bomb after 2 seconds.
            _Bombcontainer.Clear();
        }
    }

}
