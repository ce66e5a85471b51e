/*
 * Counts gem pickups by draining the static counter Diamond_Script raises on each player touch,
 * showing the tally and playing the icon animation. Tallies 1 to 4 switch on matching objects;
 * reaching No_Of_Items switches on two generator triggers once, after which Generate_Gifts can
 * reveal the gifts.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CinemaDirector;
public class DiamondManager_Script : MonoBehaviour
{
    public Text Diamond_Count;
    public Animation Diamond_img;
    private int count;
    public GameObject[] Gifts;
    public GameObject[] Obj_ToOff;

    public int No_Of_Items;
    public GameObject[] Gift_GeneratorTrigger;
    public bool Off_Btn;
    public GameObject[] SingleObj_ToActivate;

    public AudioSource Source;
    public AudioClip Clip;
    public Cutscene Cutscene_3rdText;

    // Start is called before the first frame update
    void Start()
    {

        count = 0;
        // Latch that lets the full-count trigger activation run only once.
        Off_Btn = true;
      
    }

    // Update is called once per frame
    void Update()
    {
        if (Diamond_Script.Diamond_triggered > 0)
        {
            count = count + 1;
            // Taken off after counting so each pickup adds exactly one.
            Diamond_Script.Diamond_triggered = Diamond_Script.Diamond_triggered - 1;
            Diamond_Count.text = count.ToString();
            Diamond_img.Play();
        }

        // Equality, not at-least: with No_Of_Items 3 the triggers fire when count becomes 3; a
        // count that never equals it never fires them.
        if(count == No_Of_Items && Off_Btn)
        {
            Gift_GeneratorTrigger[0].SetActive(true);
            Gift_GeneratorTrigger[1].SetActive(true);
            Off_Btn = false;           
            
        }

        // Needs at least four SingleObj_ToActivate entries once count reaches 4.
        if(count == 1)
        {
            SingleObj_ToActivate[0].SetActive(true);
        }

        if (count == 2)
        {
            SingleObj_ToActivate[1].SetActive(true);
        }

        if (count == 3)
        {
            SingleObj_ToActivate[2].SetActive(true);
        }

        if (count == 4)
        {
            SingleObj_ToActivate[3].SetActive(true);
        }
    }

    public void Generate_Gifts()
    {
        Cutscene_3rdText.Play();
        Source.PlayOneShot(Clip);
        
        // Cutscene and sound play on every call; gifts appear only at the exact full count.
        if (count == No_Of_Items)
        {
        
            for (int i = 0; i < Gifts.Length; i++)
            {
                Gifts[i].SetActive(true);
                
            }

            for(int j = 0; j < Obj_ToOff.Length; j++)
            {
                Obj_ToOff[j].SetActive(false);
            }
        }

    }
}
