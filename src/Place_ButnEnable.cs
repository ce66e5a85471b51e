using UnityEngine;

public class Place_ButnEnable : MonoBehaviour
{
    public GameObject Placing_btn;
    public Barallel_ButtonEnable Manager;
    bool Forward_Player;
    // Start is called before the first frame update
    void Start()
    {
        Forward_Player = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The place button shows only if a Smith enters while Manager allows pushing. Leaving hides it
    /// whatever the flag.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Smith" && Manager.Activate_PushBtn)
        {
            Placing_btn.SetActive(true);
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Smith")
        {
            Placing_btn.SetActive(false);
        }
    }
}
