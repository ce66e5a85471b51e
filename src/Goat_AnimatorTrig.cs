/*
 * When an object tagged "Deer" enters the trigger, the deer starts its Eat animation, stops, and
 * plays the clip, and Delay_Time seconds later Delay ends eating and restores speed 0.7.
 */
using UnityEngine;

public class Goat_AnimatorTrig : MonoBehaviour
{

    public Animator Deer_Animator;
    public GameObject Deer;
    public float Delay_Time;
    bool FirstTime;

    public AudioSource Source;
    public AudioClip Clip;
    // Start is called before the first frame update
    void Start()
    {
        FirstTime = true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Deer") {
            Deer_Animator.SetBool("Eat", true);
            Deer.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0f;
            // FirstTime keeps repeat entries before Delay runs from replaying the clip; Delay
            // re-arms it.
            if(FirstTime){
                Source.PlayOneShot(Clip);
                FirstTime = false;
            }
            // Each entry queues its own Delay call.
            Invoke("Delay", Delay_Time);
        }
    }

    void Delay() {
        Deer_Animator.SetBool("Eat", false);
        Deer.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0.7f;
        FirstTime = true;
    }
}
