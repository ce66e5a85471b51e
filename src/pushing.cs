using MalbersAnimations;
using UnityEngine;
using UnityEngine.UI;

public class pushing : MonoBehaviour
{
    public Animal Animal_ManagerScript;
    public Image fill_image;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Drains 0.01 per frame, so a full bar empties in 100 frames, faster at higher frame
        // rates.
        fill_image.fillAmount -= 0.01f;
    }
    /// <summary>
    /// Boosts speed to movementS3 for 7 s from the last call, then resets it to movementS2.
    /// </summary>
    public void Incresing_Speed()
    {
        Animal_ManagerScript.groundSpeed = Animal_ManagerScript.movementS3;
        CancelInvoke("Delay");
        Invoke("Delay", 7);
    }
    void Delay() {

        Animal_ManagerScript.groundSpeed = Animal_ManagerScript.movementS2;

    }
}
