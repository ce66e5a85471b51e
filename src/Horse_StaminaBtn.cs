/*
 * Runs a stamina bar for two animals. Stamina_Horse starts draining the image fill, and an empty
 * bar starts a refill back to full. Trot_BtnFunction stops the drain where it is. On_DisMountFill
 * holds the bar full until either button method runs.
 */
using MalbersAnimations;
using UnityEngine;
using UnityEngine.UI;

public class Horse_StaminaBtn : MonoBehaviour
{
    
        bool Decrese_Stamina, Fill_Stamina;
    public Image Fill_image;
    public Animal[] Animal_Manager;
    public bool On_Dismount;
    public Animation Stamina_Animation;
	// Use this for initialization
	void Start () {
        Decrese_Stamina = false;
        Fill_Stamina = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (Decrese_Stamina==true)
        {
            // The step is per frame, not per second, so about 1000 frames empty a full bar.
            Fill_image.fillAmount -= .001f;
            
        }
        // Image clamps fillAmount to 0..1, so the drain lands exactly on 0 and this test fires.
        if (Fill_image.fillAmount==0)
        {
            // Every branch that touches speed sets both animals to 2.
            Animal_Manager[0].groundSpeed = 2;
            Animal_Manager[1].groundSpeed = 2;
            Fill_Stamina = true;
        }
        if (Fill_Stamina == true)
        {
            Fill_image.fillAmount += .001f;
            Decrese_Stamina = false;
            Animal_Manager[0].groundSpeed = 2;
            Animal_Manager[1].groundSpeed = 2;
            if (Fill_image.fillAmount==1)
            {
                Fill_Stamina = false;
                Stamina_Animation.Stop();

            }
        }
        // This check runs after the refill block, so it overrides the bar to full on every frame
        // while set.
        if (On_Dismount ==true)
        {
            Fill_image.fillAmount = 1;
            Animal_Manager[0].groundSpeed = 2;
            Animal_Manager[1].groundSpeed = 2;
        }
    }
    public void Stamina_Horse()
    {
        Decrese_Stamina = true;
         Stamina_Animation.Play();
        On_Dismount = false;
    }
    public void Trot_BtnFunction()
    {
        Decrese_Stamina = false;
        Stamina_Animation.Stop();
        On_Dismount = false;

    }
    public void On_DisMountFill()
    {
        On_Dismount = true;
    }
}
