using UnityEngine;

public class Finishing_LevelScript : MonoBehaviour
{
    public GameControllerScript GameManagerScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Calls LevelClear every physics step while BigCollider stays. The once-only ad flag and
    /// ifFirst_Time absorb the repeats.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.gameObject.tag == "BigCollider")
        {
            GameManagerScript.LevelClear();
        }
    }
}
