using UnityEngine;
using UnityEngine.AI;
public class Balcksmith_Move : MonoBehaviour
{
    public Transform EndPoint;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Needs a NavMeshAgent on this same object, which is sent to EndPoint.
    /// </summary>
    public void Start_Moving() {
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        agent.destination = EndPoint.position;
    }
}
