/*
 * Each time this object is enabled, sets the animator's StopWalk flag 1.4 seconds later.
 */
using UnityEngine;

public class HorseMove_menu : MonoBehaviour
{
    public Animator HorseAnimator;

    // Update is called once per frame
    void Update()
    {
        
    }

    void Delay()
    {
        HorseAnimator.SetBool("StopWalk", true);
    }

    private void OnEnable()
    {
        
        // Invoke finds Delay by name, so renaming that method silently breaks this call.
        Invoke("Delay", 1.4f);
        
    }
}
