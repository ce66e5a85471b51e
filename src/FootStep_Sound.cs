using UnityEngine;

public class FootStep_Sound : MonoBehaviour
{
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
    /// <summary>
    /// Plays on any collider leaving, with no tag check.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
            Source.PlayOneShot(Clip);
            print("FootCollided");
    }
}
