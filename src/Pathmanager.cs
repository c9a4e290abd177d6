/*
 * Spawns wandering characters: Start registers each child object as a path, then Createplayersnow
 * runs every second after a one-second delay, instantiates a random prefab and gives its AImove a
 * random path, until Maxpersons is reached.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement ; 
public class Pathmanager : MonoBehaviour
{
    public List<GameObject> _Allpaths;
    public GameObject[] _Allprefabs;

    public int Maxpersons = 5;
    /// <summary>
    /// Static, so Start zeroes it for each new scene; nothing here lowers it.
    /// </summary>
    public static int Noofpersonscreated = 0;

    void Start()
    {
        Noofpersonscreated = 0;
        foreach (Transform item in transform)
        {
            _Allpaths.Add(item.gameObject);
        }
        InvokeRepeating("Createplayersnow", 1, 1);
    }
    void Createplayersnow()
    {
        if (Noofpersonscreated < Maxpersons)
        {
            GameObject Instantiateobj = Instantiate(_Allprefabs[Random.Range(0, _Allprefabs.Length)]);

            if (Instantiateobj.GetComponent<AImove>())
            {
                Instantiateobj.GetComponent<AImove>().Path = _Allpaths[Random.Range(0, _Allpaths.Count)];
            }

            Noofpersonscreated++;
        }
    }
}
