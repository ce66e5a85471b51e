using UnityEngine;

public class Disable_Text : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Destroys the whole object 5 s after start, not just the text.
        Invoke("Delay", 5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Delay() {
        Destroy(gameObject);
    }
}
