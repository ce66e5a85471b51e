using UnityEngine;

public class Diamond_Script : MonoBehaviour
{
    public GameObject Diamond_Mesh;
    public BoxCollider Diamond_Collider;
    /// <summary>
    /// Shared by every gem: the pickups the manager has not counted yet. It counts one a frame.
    /// </summary>
    public static int Diamond_triggered;
    public GameObject Shine_Effect;
    public GameObject Glitter_Effect;

    public AudioSource Source;
    public AudioClip Clip;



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
        if(other.gameObject.tag == "Player")
        {
            Diamond_Mesh.SetActive(false);
            // Disabled so the player can't retrigger the gem during the one-second delay.
            Diamond_Collider.enabled = false;
            Diamond_triggered = Diamond_triggered + 1;
            Shine_Effect.SetActive(false);
            Glitter_Effect.SetActive(true);
            Source.PlayOneShot(Clip);
            Invoke("Delay", 1);
            
        }

    }

    void Delay()
    {
        Destroy(this.gameObject);
    }

}
