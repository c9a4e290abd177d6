/*
 * Activates the child matching the menu's selected level number.
 */
using System.Collections.Generic;
using UnityEngine;

public class Enablelevel : MonoBehaviour
{
    public List<GameObject> Alllevels;
    public GameObject _Cityprefab;
    public int _Levelnumber = 1;
    void Awake()
    {
        _Levelnumber = Menu_UI.Levelselected;
        foreach (Transform child in transform)
        {
            Alllevels.Add(child.gameObject);
        }

        if (Alllevels.Count > 0)
        {
            // Level numbers start at 1, so level 1 activates the first child, index 0.
            Alllevels[_Levelnumber - 1].SetActive(true);
        }
    }

}
