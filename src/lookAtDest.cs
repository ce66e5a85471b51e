/*
 * Each late frame, turns this object to face Target, either easing toward it around the vertical
 * axis or snapping to it. A static LookAt holds the latest instance, kept across scene loads.
 */
using UnityEngine;

public class lookAtDest : MonoBehaviour {
    public Transform Target;
    private int counter;
    public static lookAtDest LookAt = null;
    
    public bool smooth = true;
    public float damping = 6.0f;

    void Awake()
    {
        //Singlton Design Pattren
        if (LookAt != null && LookAt != this)
        {
            Destroy(LookAt);
        }
        LookAt = this;
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start () {
       
    }
	
	// Update is called once per frame
	void LateUpdate () {
        {
            if (Target != null)
            {
                if (smooth)
                {
                    Vector3 relativePos = Target.position - transform.position;
                    // Zeroing y keeps the turn horizontal, so height differences never tilt the
                    // object.
                    relativePos.y = 0;
                    Quaternion lookAt = Quaternion.LookRotation(relativePos);
                    // Each frame covers a share of the remaining angle, e.g. 6 × 0.016 ≈ 0.1 at 60
                    // fps.
                    transform.rotation = Quaternion.Slerp(transform.rotation, lookAt, Time.deltaTime * damping);
                }
                else
                {
                    transform.LookAt(Target);
                }
                
            }
        }
    }
}
