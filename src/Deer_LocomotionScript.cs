/*
 * Patrols a NavMeshAgent through Locomotion_Points in a loop, sending it to the next point once it
 * is within 0.5 units of the current one. While a collider tagged Player or BigCollider stays in
 * the trigger, walking stops and the agent on the Animator's object gets speed 0; leaving restores
 * 0.7.
 */
using UnityEngine;
using UnityEngine.AI;

public class Deer_LocomotionScript : MonoBehaviour
{
    public Transform[] Locomotion_Points;
    private int Destination_point = 0;
    private NavMeshAgent AI_Agent;
    public Animator Deer_Animator;

    // Start is called before the first frame update
    void Start()
    {
        AI_Agent = GetComponent<NavMeshAgent>();
        // Without braking, the agent keeps its speed near each waypoint.
        AI_Agent.autoBraking = false;
        
        Deer_Animator.SetBool("Walk", true);
    }

    // Update is called once per frame
    void Update()
    {
        
        if(!AI_Agent.pathPending && AI_Agent.remainingDistance < 0.5f){
            Move_ToNext();
        }
    }

    private void Move_ToNext(){
        if(Locomotion_Points.Length == 0)
            return;
        AI_Agent.destination = Locomotion_Points[Destination_point].position;
        // The index wraps, so with three points it runs 0, 1, 2, 0.
        Destination_point = (Destination_point + 1) % Locomotion_Points.Length;

    }
    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player" || other.gameObject.tag == "BigCollider")
        {
            Deer_Animator.SetBool("Walk", false);
            Deer_Animator.GetComponent<NavMeshAgent>().speed = 0f;
        }
    }
    void OnTriggerExit(Collider other) 
    {
        if(other.gameObject.tag == "Player" || other.gameObject.tag == "BigCollider")
        {
            Deer_Animator.SetBool("Walk", true);
            Deer_Animator.GetComponent<NavMeshAgent>().speed = 0.7f;
        }
    }
}
