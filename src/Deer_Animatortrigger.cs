/*
 * A Deer-tagged collider entering this trigger sets Deer_Animator's Eat flag and stops the Deer
 * object's NavMeshAgent; ten seconds later Delay clears Eat and sets the agent's speed to 0.7.
 */
using MalbersAnimations;
using MalbersAnimations.HAP;
using UnityEngine;

public class Deer_Animatortrigger : MonoBehaviour
{
    public Animator Deer_Animator;
    public GameObject Deer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Deer")
        {
            Deer_Animator.SetBool("Eat", true);
            Deer.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0f;
            // Each entry queues its own call, so entries at 0 s and 5 s restore speed at 10 s.
            Invoke("Delay", 10);
        }
        
    }
    void Delay() {
        Deer_Animator.SetBool("Eat", false);
        Deer.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0.7f;
    }
}
