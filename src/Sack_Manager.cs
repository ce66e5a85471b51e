/*
 * Places a series of objects one at a time, with Counter as the shared index into Barallel,
 * Barallel_ToOff, Parent_pos and RingOutline. SetActive_Barallels shows the current object, hides
 * its counterpart and ring, and sets the Pull animation. OnPush clears Pull and the Manager's push
 * flag, and 0.9 s later Delay_1 plays a sound, snaps the object to its Parent_pos slot and
 * advances Counter. Reaching four placements closes the placing triggers and turns on the
 * follow-up objects.
 */
using UnityEngine;

public class Sack_Manager : MonoBehaviour
{
    public GameObject[] Barallel;
    public GameObject[] Barallel_ToOff;
    public Transform[] Parent_pos;
    public Animator Anim;
    /// <summary>
    /// Starts at whatever the inspector sets. Each array must hold an entry at every index Counter
    /// reaches, and Delay_1 also reads RingOutline at the next index.
    /// </summary>
    public int Counter;
    public Transform Projectile;
    public GameObject Barallel_Trigger;
    public GameObject Yellow_CirlceTrig;
    public GameObject Mount_YellowTrig;

    public GameObject Place_btn;
    public GameObject Yellow_Arrow1;
    public Barallel_ButtonEnable Manager;
    public GameObject[] RingOutline;

    public AudioSource Source;
    public AudioClip Clip;

    public GameObject Arrows_towards;

    public GameObject[] Enable_obj;
    public GameObject Text_Enabled;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            // A Player collision snaps the current object to its slot's parent, position and
            // rotation, the same way Delay_1 does.
            Barallel[Counter].transform.parent = Parent_pos[Counter].transform;
            Barallel[Counter].transform.position = Parent_pos[Counter].position;
            Barallel[Counter].transform.rotation = Parent_pos[Counter].rotation;
        }
    }

    public void OnPush()
    {
        Anim.SetBool("Pull", false);
        Manager.Activate_PushBtn = false;
        Invoke("Delay_1", 0.9f);
    }

    public void On_lift()
    {
        Anim.SetBool("Pull", true);
    }

    void Delay() {
        Invoke("Delay_1", 0.6f);
    }
    public void SetActive_Barallels() {
        Anim.SetBool("Pull", true);
        // Only Counter values 0 to 5 change objects; any other value just sets Pull.
        if (Counter == 0)
        {
            Barallel[0].SetActive(true);
            Barallel_ToOff[0].SetActive(false);
            RingOutline[0].SetActive(false);
        }

        if (Counter == 1)
        {
            Barallel[1].SetActive(true);
            Barallel_ToOff[1].SetActive(false);
            RingOutline[1].SetActive(false);

        } 
        if (Counter == 2)
        {
            Barallel[2].SetActive(true);
            Barallel_ToOff[2].SetActive(false);
            RingOutline[2].SetActive(false);
        }
        if (Counter == 3)
        {
            Barallel[3].SetActive(true);
            Barallel_ToOff[3].SetActive(false);
            RingOutline[3].SetActive(false);
        }
        if (Counter == 4)
        {
            Barallel[4].SetActive(true);
            Barallel_ToOff[4].SetActive(false);
            RingOutline[4].SetActive(false);
        }
        if (Counter == 5)
        {
            Barallel[5].SetActive(true);
            Barallel_ToOff[5].SetActive(false);
            RingOutline[5].SetActive(false);
        }
        if (Counter == 8)
        {
            print("Do nothing");
        }

    }

    void Delay_1() {
        Source.PlayOneShot(Clip);
        // The Rigidbody added here is removed by the Destroy below once the frame ends.
        Barallel[Counter].AddComponent<Rigidbody>().velocity = Projectile.TransformDirection(Vector3.forward * 2);
        Barallel[Counter].transform.parent = Parent_pos[Counter].transform;
        Barallel[Counter].transform.position = Parent_pos[Counter].position;
        Barallel[Counter].transform.rotation = Parent_pos[Counter].rotation;
        Destroy(Barallel[Counter].GetComponent<Rigidbody>());
        Counter = Counter + 1;
        // The fourth call (Counter 3 to 4) ends the sequence: the placing triggers, button and
        // arrow go off, and every Enable_obj entry turns on.
        if (Counter == 4)
        {
            Barallel_Trigger.SetActive(false);
            Yellow_CirlceTrig.SetActive(false);
            Place_btn.SetActive(false);
            Mount_YellowTrig.SetActive(true);
            Yellow_Arrow1.SetActive(false);
            Arrows_towards.SetActive(true);
            Text_Enabled.SetActive(true);
            for (int i = 0; i < Enable_obj.Length; i++)
            {
                Enable_obj[i].SetActive(true);
            }
        }

        if (Counter == 4)
        {

            print("All objects are Placed");

        }
        else
        {
            // Otherwise the next slot's ring is shown; for example, after the first placement
            // RingOutline[1] appears.
            RingOutline[Counter].SetActive(true);
        }


    }
}
