using UnityEngine;

public class Final_ObjActivation : MonoBehaviour
{
    public GameObject Finishing_LevelObj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Runs every physics step while a Player stays. The object is only turned on here, never off.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            Finishing_LevelObj.SetActive(true);
        }
    }
    }
