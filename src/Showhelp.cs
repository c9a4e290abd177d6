/*
 * Plays a help sequence. Start activates the help object, gathers its direct children and starts a
 * coroutine that shows them one at a time, each after a one-second blank gap and for one second.
 * After the last child, it hides the help object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Showhelp : MonoBehaviour
{

    public GameObject[] _Allobjs;
    public GameObject _Helpobj;
    int _count;
    void Start()
    {
        _Helpobj.gameObject.SetActive(true);
        // Rebuilt from the children in Start, replacing any array set in the Inspector.
        _Allobjs = new GameObject[_Helpobj.transform.childCount];
        int Count = 0;
        foreach (Transform item in _Helpobj.transform)
        {
            _Allobjs[Count] = item.gameObject;
            Count++;

        }
        StartCoroutine(Showtextnow(_count));
    }
    IEnumerator Showtextnow(int Number)
    {
        yield return new WaitForSeconds(0);

        for (int i = 0; i < _Allobjs.Length; i++)
        {
            _Allobjs[i].SetActive(false);

        }

        yield return new WaitForSeconds(1);
        for (int i = 0; i < _Allobjs.Length; i++)
        {
            _Allobjs[Number].SetActive(true);
        }
        yield return new WaitForSeconds(1);
        // Each pass starts the next coroutine itself, so _count drives the sequence from child 0
        // upward.
        _count++;

        if (_count > _Allobjs.Length - 1)
        {
            Debug.Log(".......");
            _Helpobj.gameObject.SetActive(false);
        }
        else
        {
            StartCoroutine(Showtextnow(_count));
        }
    }
}
