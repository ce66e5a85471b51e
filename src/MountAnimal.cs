using MalbersAnimations.HAP;
using UnityEngine;

public class MountAnimal : MonoBehaviour
{
    public Rider3rdPerson RiderManger;
    // Start is called before the first frame update
    void Start()
    {
        // The rider mounts by itself 2 seconds after start.
        Invoke("Delay", 2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Delay() {

        RiderManger.MountAnimal();
    }
}
