using UnityEngine;

public class Character_BlackSmithStop : MonoBehaviour
{
    public Animator Anim;
    public GameObject Gift_Carate;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// A Smith entering stops the walk animation and hides Gift_Carate. Later entries just repeat
    /// this.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Smith")
        {
            Anim.SetBool("Walk", false);
            Gift_Carate.SetActive(false);
            print("Smith Triggered");
        }
    }
}
