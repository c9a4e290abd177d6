/*
 * Detaches from its parent and deactivates Timetodisable seconds after each activation.
 */
using UnityEngine;

public class Disableparent : MonoBehaviour
{
    public float Timetodisable = 1;
    private void OnEnable()
    {
        // Restarts any pending countdown.
        CancelInvoke("Disableitnow");
        Invoke("Disableitnow", Timetodisable);
    }

    void Disableitnow()
    {
        transform.parent = null;
        gameObject.SetActive(false);
    }
}
