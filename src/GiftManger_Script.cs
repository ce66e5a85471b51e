using MalbersAnimations;
using UnityEngine;

public class GiftManger_Script : MonoBehaviour
{
    public Animator Character_Anim;
    public GameObject[] Ring_effect;
    public GameObject[] Gift_obj_OnCarriage;
    public GameObject Gift_WithSmith;
    public GameObject Glitter_effect;
    public Balcksmith_Move BlackSmith_Script;
    public GameObject Ring_CircleObj;
    public GameObject[] Next_ObjToActive;
    public AudioSource Source;
    public AudioClip Clip;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "BigCollider")
        {
          
                   // Delay is looked up by name, so renaming it breaks this call silently; the
                   // hand-over runs once, half a second after the big collider last enters.
                   CancelInvoke("Delay");
                   Invoke("Delay", 0.5f);
   



           
        }




    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "BigCollider")
        {
            
        }
    }
    void Delay() {

        // Both Ring_effect and Gift_obj_OnCarriage need at least two entries.
        Ring_effect[0].SetActive(true);
        Ring_effect[1].SetActive(true);
        Gift_obj_OnCarriage[0].SetActive(false);
        Gift_obj_OnCarriage[1].SetActive(false);
        Gift_WithSmith.SetActive(true);
        Glitter_effect.SetActive(true);
        Source.PlayOneShot(Clip);
        Destroy(Ring_CircleObj);
        Character_Anim.SetBool("Walk",true);
        BlackSmith_Script.Start_Moving();
        // Turning off this trigger stops later entries from starting the hand-over again.
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
        for (int i=0;i< Next_ObjToActive.Length;i++)
        {
            Next_ObjToActive[i].SetActive(true);
        }
    }

    
}
