using UnityEngine;

public class Generating_ButtonOn : MonoBehaviour
{
    public GameObject Generate_GiftBtn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Shows the gift button only while a Player is inside the trigger. Exiting hides it again.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Generate_GiftBtn.SetActive(true);
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Generate_GiftBtn.SetActive(false);
        }
    }
}
