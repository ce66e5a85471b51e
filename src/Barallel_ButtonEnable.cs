using UnityEngine;

/// <summary>
/// Sits on the sack-loading trigger. A Player entering allows the next push; Sack_Manager.OnPush
/// clears it again.
/// </summary>
public class Barallel_ButtonEnable : MonoBehaviour
{
    public bool Activate_PushBtn;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Activate_PushBtn = true;
        }
    }
}
