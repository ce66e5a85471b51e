using UnityEngine;

public class instruction_ActivatorScript : MonoBehaviour
{

    public GameObject MountInstructions;
    bool firsttime;


    // Start is called before the first frame update
    void Start()
    {

        firsttime = true;

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && firsttime)
        {
            MountInstructions.SetActive(true);
            // Destroy below only takes effect after this frame, so this flag blocks repeated
            // entries before then.
            firsttime = false;

            Destroy(gameObject);

        }





    }

}
