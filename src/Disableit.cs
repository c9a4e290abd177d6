/*
 * Hides its own object Disabletime seconds after each activation.
 */
using UnityEngine;

public class Disableit : MonoBehaviour
{
    public float Disabletime = 0.15f;
    private void OnEnable()
    {
        // Clearing a pending call restarts the countdown on every re-enable.
        CancelInvoke("Disableobj");
        Invoke("Disableobj", Disabletime);
    }

    void Disableobj()
    {
        gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
