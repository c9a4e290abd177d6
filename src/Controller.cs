using UnityEngine;

public class Controller : MonoBehaviour
{
}
