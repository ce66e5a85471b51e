using UnityEngine;

public class BlueJAy_Bird : MonoBehaviour
{
    public Animator Anim_Bird;
    // Start is called before the first frame update
    void Start()
    {
        // MoveForward stays true for one second and then clears, giving one hop at spawn.
        Anim_Bird.SetBool("MoveForward", true);
        Invoke("HopForward", 1f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void HopForward() {
        Anim_Bird.SetBool("MoveForward", false);
    
    }

}
