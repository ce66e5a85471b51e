using UnityEngine;

public class Envirnoment_loader : MonoBehaviour
{

    public string Envirnoment_Name;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Awake() {
        // Additive load keeps the current scene; Awake runs before any Start.
        Application.LoadLevelAdditive(Envirnoment_Name);
    }
}
