/*
 * Each frame casts a ray up to 5 units along this object's forward axis. Hitting a Player-tagged
 * collider deactivates Nav_Agent, and any other hit reactivates it.
 */
using DG.Tweening;
using MalbersAnimations;
using UnityEngine;

public class Hurdle_DetectionScript : MonoBehaviour
{
    public GameObject Nav_Agent;
    RaycastHit Hit;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        #region RayCast
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out Hit, 5.0f))
        {


                if (Hit.collider.tag == "Player")
                {
                          Nav_Agent.SetActive(false);
                }
                else
                {
                  Nav_Agent.SetActive(true);
                 }
            Debug.Log("Did Hit");
            

        }
        else
        {
           // A miss leaves Nav_Agent in whatever state the last hit set.
           Debug.Log("Did not Hit");
        }

        #endregion
    }
}
