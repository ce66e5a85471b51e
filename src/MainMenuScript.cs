/*
 * Runs the main menu of a horse and cart riding game. It handles screen changes, level and horse
 * selection, in-game cash purchases, sound and music toggles, and loading the chosen level behind
 * a drawn progress bar. Progress and ownership live in PlayerPrefs keys such as Cash, LevelLock,
 * HorseN, BigHorse, Sound, Music, LoadLevel and CounterValue; Start seeds them on first run and
 * the handlers read and write them. UI buttons call the public handlers with integer options, and
 * each handler sets currentState and toggles canvases and scene objects. Update reacts to Escape
 * and OnGUI draws the loading bar according to currentState, while vehicleCounter is the shared
 * index of the displayed horse.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{
    public Animator Anim;
    public Slider slide;
    /// <summary>
    /// Set by selectLevel and PlayEnable_Function and cleared on most exits; levelScreenOption case
    /// 0 only proceeds to the horse showcase while it is true, otherwise it flashes info_text1.
    /// </summary>
    private bool PlayEnable;
    /// <summary>
    /// Index of the horse on display, kept in 0..4 by the wrap-around in carSelectionOptions cases
    /// 2 and 3; it also indexes vehicles, Horsetextures, HornTextures, vehiclePrices,
    /// LessStar_Texts and the "Horse"+index ownership keys, so those must cover the indexes that
    /// are reached.
    /// </summary>
    public int vehicleCounter;

    public GameObject CashButton_obj;
    public GameObject GDPR_Canvas;
    public GameObject TapToContinue_Canvas;
    public GameObject Ad_Canvas;
    public GameObject MainMenu_canvas;
   
    [Header("InApp Buutons")]
    public GameObject RemoveAds_btn;
    public GameObject RemoveAds_text;
    public GameObject PurchaseCar_btn;
    public GameObject PurchaseCar_text;

    public GameObject[] ModeComplete_text;

    [Header("Stars")]
    public Transform[] starsCanvas;
    Transform[] starsCanvasArray;
    public GameObject[] LessStar_Texts;

    [Header("Ads Stuff")]
    public static int videoCash = 1000;

    /// <summary>
    /// ON and OFF are both the values stored under the Sound and Music keys and the indexes into
    /// soundOnOff and musicOnOff, so element 0 of those arrays must be the "on" graphic and element
    /// 1 the "off" graphic. PlayerPrefs.GetInt returns 0 for a missing key, so an unset key reads
    /// as ON.
    /// </summary>
    private const int ON = 0;
    private const int OFF = 1;

    [Header("Horse Textures")]
    public Texture[] Horsetextures;
    public Texture[] Carttextures;
    public Texture[] HornTextures;
    public GameObject[] HorseObj;
    public Material HorseMat;
    public Material CartMat;
    public Material HornMat;

    public Transform HorseRestPoint;

    [Header("Sound Clips")]
    // background music
    public AudioClip click;
    public AudioClip bgMusic;
    public AudioSource musicSource;
    public AudioSource clickSource;

    [Header("Links")]
    public string bundleID;
    public string developerAccountID;
    public string instagramLink;
    public string twitterLink;
    /// <summary>
    /// Mirrors the Sound and Music keys; the toggles decide from PlayerPrefs, not from these
    /// fields.
    /// </summary>
    private int soundStatus;
    private int musicStatus;
    /// <summary>
    /// Set by SelectHorse_Function; ModeSelectionFunction option 0 refuses to open a showcase until
    /// it is true and shows info_text instead.
    /// </summary>
    private bool HorseSelected;


    public GameObject info_text;
    public GameObject info_text1;
    public GameObject info_text2;

    [Header("Main Menu State")]
    public MainMenuState currentState;
    public enum MainMenuState
    {
        PlayScreen,
        SettingsScreen,
        LevelSelectionScreen,
        HorseSelection,
        UniCorn_Mode,
        BigHorse,
        Cart_Selection,
        LoadingScreen
    }


    [Header("Canvas Elements")]
    //Main Panel
    public GameObject playScreenCanvas;
    public GameObject settingsScreenCanvas;
    public GameObject levelScreenCanvas;
    public GameObject HorseSelectionCanvas;
    public GameObject Horse_Canvas;
    public GameObject BigHorse_Canvas;
    public GameObject Cart_Canvas;


    public GameObject vehicleSelectionCanvas;
    public GameObject loadingScrenCanvas;

    //Settings
    [Header("Settings Panel")]
    public GameObject[] soundOnOff;
    public GameObject[] musicOnOff;

    //Levels
    [Header("Levels Panel")]
    // level selection panel
    public GameObject [] LevelLocks;
    public GameObject[] Twirls_Locks;
    public GameObject[] selectedTextures;
    public GameObject[] ModeTextures;
    public GameObject [] HorseSelect_Textures;
    public GameObject [] HorseDes_Txt;
    [TextArea(3, 10)]
    public string[] missionObjectives;

    public Text levelSelectionText;
    public Text levelNumberText;

    /// <summary>
    /// Zero-based; levelScreenOption stores it plus one under LoadLevel, which carSelectionOptions
    /// later passes as a scene build index.
    /// </summary>
    public int selectedLevel;
    /// <summary>
    /// 0 opens the unicorn showcase and 1 the big horse in ModeSelectionFunction;
    /// BackFunction_Garage also switches on this value, for cases 0 to 5.
    /// </summary>
    public int SelectHorse;

    //Vehicles
    [Header("Vehicles Panel")]
    // vehicle selection panel
    public GameObject buyButton;
    public GameObject PlayButton;

    [Header("Play_BuyButtons BigHorse")]
    public GameObject BuyButton_BigHorse;
    public GameObject PlayButton_BigHorse;
    /// <summary>
    /// Set by ModeSelectionFunction option 7; option 6 uses it to decide whether leaving the cart
    /// screen returns to the big horse or the unicorn showcase.
    /// </summary>
    public bool Is_BigHorse;
    public GameObject BigHorse_Purchased;
    [Header("Horse Panel")]

    public GameObject[] vehicles;
    public string[] vehicleNames;
    public string[] handling;
    public string[] topSpeed;
    public string[] acceleration;
    // horsePanel
    public Text topSpeedPlaceHolder;
    public Text accelerationPlaceHolder;
    public Text handlingPlaceHolder;
    public Text vehicleNameText;
    /// <summary>
    /// Kept as strings and parsed with int.Parse when buying, so every entry must be a plain
    /// integer or BuyHorses throws a FormatException.
    /// </summary>
    public string[] vehiclePrices;
    public Text vehiclePricePlaceHolder;
    public Text cashPlaceHolder;


    public GameObject DefaultButton;
    public GameObject DefaultButton2;
    public GameObject DefaultButton3;
    public GameObject displayMessageText;
    public string lessCashMessage;
    public string selectVehicleMessage;
    public Image Acceleration_img;
    public Image Speed_img;
    public Image Handling_img;
    public float Counter_value;
    public float Count;

    [Header("Loading Screen")]
    public Texture truck;
    public Texture blackBG;
    public Texture blueBG;
    public GameObject noAdsCanvas;
    public GameObject Vehicles_obj;
    public GameObject Vehicles_obj_false;

    /// <summary>
    /// Handle of the scene load started by carSelectionOptions option 1 and polled by showProgress.
    /// </summary>
    private AsyncOperation loadingProgress;
    /// <summary>
    /// Pseudo percentage from 0 to 100 that OnGUI turns into the width of the loading bar.
    /// </summary>
    private float counter;

    /// <summary>
    /// Advances counter on a fixed per-frame schedule instead of reading loadingProgress.progress:
    /// 0.5 per frame below 60, 0.05 below 80 and 0.01 below 100, so 60 is reached after 120 frames,
    /// 80 after 400 more and 100 after 2000 more. At 60 fps that is about 2 s, then 6.7 s, then 33
    /// s. As soon as the load reports isDone the bar jumps to 100.
    /// </summary>
    IEnumerator showProgress()
    {
        while (!loadingProgress.isDone)
        {
            if (counter < 60)
            {
                counter += 0.5f;
            }
            else if (counter < 80)
            {
                counter += 0.05f;
            }
            else if (counter < 100)
            {
                counter += 0.01f;
            }
            yield return null;
        }
        counter = 100;
    }
    void Awake()
    {
    }
    /// <summary>
    /// Accept and Decline differ only in the GDPRConsent value stored (1 or 0); both hide the
    /// consent canvas and reveal the play screen.
    /// </summary>
    public void Accept_function()
    {
        buttonClick();
        playScreenCanvas.SetActive(true);
        GDPR_Canvas.SetActive(false);
        PlayerPrefs.SetInt("GDPRConsent",1);
    }
    public void Decline_function()
    {
        buttonClick();
        playScreenCanvas.SetActive(true);
        GDPR_Canvas.SetActive(false);
        PlayerPrefs.SetInt("GDPRConsent", 0);
    }
    void Delay_Ads_Canvas()
    {
        Ad_Canvas.SetActive(true);
    }
    /// <summary>
    /// Hides the first N level lock overlays, where N is the LevelLock key. For example, LevelLock
    /// 3 unlocks levels 0, 1 and 2. Start sets it to 1 on first run, and the value must not exceed
    /// LevelLocks.Length or indexing throws.
    /// </summary>
    void UpdateLevel_Locks()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("LevelLock"); i++)
        {
            LevelLocks[i].SetActive(false);
            print("Level Lock "+PlayerPrefs.GetInt("LevelLock"));
        }
    }
    /// <summary>
    /// Same unlocking scheme for the cart levels, driven by TwirlsMode; a missing key reads 0 and
    /// leaves every lock shown.
    /// </summary>
    void UpdateTwirls_Levels()
    {
        for (int i = 0; i < PlayerPrefs.GetInt("TwirlsMode"); i++)
        {
            Twirls_Locks[i].SetActive(false);
        }
    }
    /// <summary>
    /// For each of fifteen level containers, collects the child star objects and activates as many
    /// as the "{level}levelStars" key records. For example, key "3levelStars" = 2 activates
    /// children 0 and 1 of starsCanvas[2]. This needs at least fifteen containers, each with at
    /// least as many children as the stored star count.
    /// </summary>
    void starsCalculate()
    {
        for (int i = 0; i < 15; i++)
        {
            // Rebuilt for each container because child counts can differ between levels.
            starsCanvasArray = new Transform[starsCanvas[i].childCount];

            for (int j = 0; j < starsCanvas[i].childCount; j++)
            {
                starsCanvasArray[j] = starsCanvas[i].GetChild(j);
            }

            for (int k = 0; k < PlayerPrefs.GetInt((i + 1) + "levelStars"); k++)
            {
                starsCanvasArray[k].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Marks a level as chosen, which enables levelScreenOption case 0, and highlights it together
    /// with its mode graphic; clickedLevel must index both selectedTextures and ModeTextures.
    /// </summary>
    public void selectLevel(int clickedLevel)
    {
        buttonClick();
        PlayEnable = true;
        selectedLevel = clickedLevel;
        updateLevelSelection(selectedLevel);
        UpdateLevelTexts(selectedLevel);
    }
    /// <summary>
    /// Records which horse type was picked and shows its highlight and description. The stored
    /// index later picks the branch in ModeSelectionFunction and BackFunction_Garage.
    /// </summary>
    public void SelectHorse_Function(int clickedLevel)
    {
        buttonClick();
        SelectHorse = clickedLevel;
        HorseSelected = true;
        UpdateHorse_Textures(SelectHorse);
        UpdateHorseTexts(SelectHorse);
    }
    void updateLevelDescription(int level)
    {
        levelSelectionText.text = missionObjectives[level];
    }
    /// <summary>
    /// The four update helpers follow the same pattern: hide every entry, then show only the one at
    /// the given index, so exactly one stays active and the index must be within that array.
    /// </summary>
    void updateLevelSelection(int level)
    {
        foreach (GameObject textures in selectedTextures)
        {
            textures.SetActive(false);
        }

        selectedTextures[level].SetActive(true);
    }
    void UpdateLevelTexts(int level)
    {
        foreach (GameObject textures in ModeTextures)
        {
            textures.SetActive(false);
        }

        ModeTextures[level].SetActive(true);
    }
    void UpdateHorse_Textures(int level)
    {
        foreach (GameObject textures in HorseSelect_Textures)
        {
            textures.SetActive(false);
        }

        HorseSelect_Textures[level].SetActive(true);
    }
    void UpdateHorseTexts(int level)
    {
        foreach (GameObject textures in HorseDes_Txt)
        {
            textures.SetActive(false);
        }

        HorseDes_Txt[level].SetActive(true);
    }

    void updateLevelLabel(int level)
    {
        // Converts the zero-based index to the one-based label, so level 0 reads "Level NO: 1".
        levelNumberText.text = "Level NO: " + (level + 1);
    }


    /// <summary>
    /// Decides from the stored key rather than soundStatus. The click is only played on the branch
    /// that turns sound on, and AudioListener.volume is global, so muting here silences music and
    /// clicks too.
    /// </summary>
    public void switchSoundStatus()
    {
        if (PlayerPrefs.GetInt("Sound") == ON)
        {
            PlayerPrefs.SetInt("Sound", OFF);
            soundStatus = OFF;
            soundOnOff[OFF].SetActive(true);
            soundOnOff[ON].SetActive(false);
            AudioListener.volume = 0f;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", ON);
            soundStatus = ON;
            soundOnOff[OFF].SetActive(false);
            soundOnOff[ON].SetActive(true);
            buttonClick();
            AudioListener.volume = 1f;
        }
    }

    /// <summary>
    /// Beyond starting or stopping bgMusic, this also writes the global AudioListener.volume.
    /// Because switchSoundStatus writes the same value, whichever toggle was pressed last decides
    /// whether anything is heard; for example, turning music on sets volume 1 even while Sound is
    /// stored as OFF.
    /// </summary>
    public void switchMusicStatus()
    {
        if (PlayerPrefs.GetInt("Music") == ON)
        {
            PlayerPrefs.SetInt("Music", OFF);
            musicStatus = OFF;
            musicOnOff[OFF].SetActive(true);
            musicOnOff[ON].SetActive(false);
            musicSource.clip = null;
            musicSource.Stop();
            AudioListener.volume = 0f;
        }
        else
        {
            PlayerPrefs.SetInt("Music", ON);
            musicStatus = ON;
            musicOnOff[OFF].SetActive(false);
            musicOnOff[ON].SetActive(true);
            musicSource.clip = bgMusic;
            musicSource.Play();
            AudioListener.volume = 1f;
        }
    }
    /// <summary>
    /// Options: 0 starts the ride flow for the selected level, 1 to 4 return to horse selection
    /// from different canvases, 5 and 6 only reopen horse selection, and 7 goes back to the play
    /// screen and resets the highlights to the first entries.
    /// </summary>
    public void levelScreenOption(int option)
    {
        switch (option)
        {
            case 0:
                if(PlayEnable)
                {
                 
                // Stored plus one, so level 0 loads build index 1.
                PlayerPrefs.SetInt("LoadLevel", (selectedLevel+1));
                print(PlayerPrefs.GetInt("LoadLevel"));
                    
                    levelScreenCanvas.SetActive(false);
                    buttonClick();
                    UpdateBuy_PlayButtons(vehicleCounter);
                    currentState = MainMenuState.UniCorn_Mode;
                    Horse_Canvas.SetActive(true);
                    updateVehicleName(0);
                    Anim.SetBool("MoveTowards", true);
                    HorseObj[0].SetActive(false);
                    vehicles[vehicleCounter].SetActive(true);
                    PlayEnable = false;
                    // Index 4 is a separate model whose look does not come from HorseMat, so the
                    // texture swap is skipped for it, just as carSelectionOptions skips it.
                    if(vehicleCounter == 4)
                    {
                        print("Do not Change texture");
                    }
                    else
                    {
                        HorseMat.mainTexture = Horsetextures[vehicleCounter];
                    }
                    UpdateBuy_PlayButtons(vehicleCounter);
                    HorseObj[2].SetActive(false);
                    BigHorse_Purchased.SetActive(false);
                    cashPlaceHolder.text = PlayerPrefs.GetInt("Cash").ToString();
                    // ActivatingDelay re-runs the big horse button check one second later; by
                    // name-based Invoke, renaming that method breaks this call silently.
                    Invoke("ActivatingDelay",1);
                }
                else
                {
                    info_text1.SetActive(true);
                    // Delay hides every info text, including the one just shown, after 1.5 s.
                    Invoke("Delay",1.5f);
                }
                break;
            case 1:
                currentState = MainMenuState.HorseSelection;
                HorseSelectionCanvas.SetActive(true);
                Horse_Canvas.SetActive(false);
                HorseSelected = false;
                PlayEnable = false;
                buttonClick();
                // Clears the mode graphic so the next visit starts with no mode shown.
                for (int i = 0; i < ModeTextures.Length; i++)
                {
                    ModeTextures[i].SetActive(false);
                }
                break;
            case 2:
                currentState = MainMenuState.HorseSelection;
                HorseSelectionCanvas.SetActive(true);
                Cart_Canvas.SetActive(false);
                HorseSelected = false;
                PlayEnable = false;
                buttonClick();
                for (int i = 0; i < ModeTextures.Length; i++)
                {
                    ModeTextures[i].SetActive(false);
                }
                break;
            case 3:
                currentState = MainMenuState.HorseSelection;
                HorseSelectionCanvas.SetActive(true);
                HorseSelected = false;
                PlayEnable = false;
                buttonClick();
                for (int i = 0; i < ModeTextures.Length; i++)
                {
                    ModeTextures[i].SetActive(false);
                }
                break;
            case 4:
                currentState = MainMenuState.HorseSelection;
                HorseSelectionCanvas.SetActive(true);
                HorseSelected = false;
                PlayEnable = false;
                buttonClick();
                for (int i = 0; i < ModeTextures.Length; i++)
                {
                    ModeTextures[i].SetActive(false);
                }
                break;
            case 5:
                buttonClick();
                currentState = MainMenuState.HorseSelection;
                HorseSelectionCanvas.SetActive(true);
                break;
            case 6:
                currentState = MainMenuState.HorseSelection;
                HorseSelectionCanvas.SetActive(true);
                break;
            case 7:
                buttonClick();
                PlayEnable = false;
                currentState = MainMenuState.PlayScreen;
                levelScreenCanvas.SetActive(false);
                playScreenCanvas.SetActive(true);
                HorseSelected = false;
                // Restores the default look of the level screen: only the first mode graphic and
                // the first level highlight stay active.
                for (int i = 0; i < ModeTextures.Length; i++)
                {
                    if(i == 0)
                    {
                        ModeTextures[i].SetActive(true);
                    }
                    else 
                    {
                        ModeTextures[i].SetActive(false);
                    }
                }
                for (int i = 0; i < selectedTextures.Length; i++)
                {
                    if(i == 0)
                    {
                        selectedTextures[i].SetActive(true);
                    }
                    else 
                    {
                        selectedTextures[i].SetActive(false);
                    }
                }
                break;
            default:
                Debug.Log("Invalid entry in level screen options");
                break;
        }
    }
    /// <summary>
    /// Re-enables the Animator that playScreenOptions option 9 switches off.
    /// </summary>
    void Animation_Delay()
    {
        Anim.enabled = true;
    }

    /// <summary>
    /// Handles the horse and cart screens. buttonClick runs first, so every option clicks,
    /// including invalid ones. Options: 0 opens the chosen showcase, 1 cart selection, 2 level
    /// selection, 3 the horse canvas, 4 back to levels restoring the menu horse, 5 showcase to
    /// cart, 6 cart back to showcase, 7 commit big horse, 8 big horse back to selection.
    /// </summary>
    public void ModeSelectionFunction(int value)
    {
        buttonClick();
        switch (value)
        {
            case 0:
                if(HorseSelected)
                {
                // SelectHorse 0 shows the unicorn showcase with vehicles[vehicleCounter]. 1 shows
                // the big horse model HorseObj[3]. Any other value only prints.
                if (SelectHorse == 0)
                {
                    currentState = MainMenuState.UniCorn_Mode;
                    Horse_Canvas.SetActive(true);
                    HorseSelectionCanvas.SetActive(false);
                    HorseSelected = false;
                    updateVehicleName(0);
                    Anim.SetBool("MoveTowards", true);
                    HorseObj[0].SetActive(false);
                    vehicles[vehicleCounter].SetActive(true);
                    UpdateBuy_PlayButtons(vehicleCounter);
                    HorseMat.mainTexture = Horsetextures[vehicleCounter];
                    HorseObj[2].SetActive(false);
                    BigHorse_Purchased.SetActive(false);
                    cashPlaceHolder.text = PlayerPrefs.GetInt("Cash").ToString();
                    Invoke("ActivatingDelay",1);
                }
                else if (SelectHorse == 1)
                {
                    currentState = MainMenuState.BigHorse;
                    BigHorse_Canvas.SetActive(true);
                    HorseSelectionCanvas.SetActive(false);
                    HorseSelected = false;
                    updateVehicleName(0);
                    Anim.SetBool("MoveTowards", true);
                    HorseObj[0].SetActive(false);
                    BigHorse_Purchased.SetActive(false);
                    HorseObj[2].SetActive(false);
                    HorseObj[3].SetActive(true);
                    cashPlaceHolder.text = PlayerPrefs.GetInt("Cash").ToString();
                    
                    Invoke("ActivatingDelay",1);
                }
                else
                {
                    print("Nothing");
                }
                }
                else
                {
                    info_text.SetActive(true);
                Invoke("Delay",2);
                }
                break;
            // Twirls_Mode
            case 1:
                // Unlocks cart levels from TwirlsMode before the cart canvas becomes visible.
                UpdateTwirls_Levels();
                currentState = MainMenuState.Cart_Selection;
                Cart_Canvas.SetActive(true);
                HorseSelectionCanvas.SetActive(false);
                HorseSelected = false;
                
                break;
            case 2:
                currentState = MainMenuState.LevelSelectionScreen;
                HorseSelectionCanvas.SetActive(false);
                levelScreenCanvas.SetActive(true);
                HorseSelected = false;
                for (int i = 0; i < HorseDes_Txt.Length; i++)
                {
                    HorseDes_Txt[i].SetActive(false);
                }
                for (int i = 0; i < HorseSelect_Textures.Length; i++)
                {
                    HorseSelect_Textures[i].SetActive(false);
                }

                break;
            case 3:
                currentState = MainMenuState.UniCorn_Mode;
                HorseSelectionCanvas.SetActive(false);
                Horse_Canvas.SetActive(true);
                HorseSelected = false;
                break;
            case 4:
                currentState = MainMenuState.LevelSelectionScreen;
                levelScreenCanvas.SetActive(true);
                Horse_Canvas.SetActive(false);
                BigHorse_Canvas.SetActive(false);
                HorseSelected = true;
                Anim.SetBool("MoveTowards", false);
                BigHorse_Purchased.SetActive(false);
                
                
                // Hides every showcase model before deciding which menu horse to show.
                for (int i = 0; i < vehicles.Length; i++)
                {
                    vehicles[i].SetActive(false);
                }

                // Restores the menu horse only if the displayed index is owned. Indexes 1 to 3
                // swap textures on HorseObj[0], and 4 shows HorseObj[3] instead. Anything else,
                // such as index 2 with Horse2 = 0, falls to the else branch and resets to texture
                // 0, so an unowned horse is never left on the menu.
                if (PlayerPrefs.GetInt("Horse1") == 1&& vehicleCounter == 1)
                {
                    HorseMat.mainTexture = Horsetextures[1];
                    HornMat.mainTexture = HornTextures[1]; 
                    HorseObj[0].SetActive(true);
                    HorseObj[1].SetActive(false);
                    HorseObj[3].SetActive(false);
                    print("In if Counter value when presed back"+vehicleCounter);
                
                }
                else if (PlayerPrefs.GetInt("Horse2") == 1 && vehicleCounter == 2)
                {
                    HorseMat.mainTexture = Horsetextures[2];
                    HornMat.mainTexture = HornTextures[2];
                    HorseObj[0].SetActive(true);
                    HorseObj[1].SetActive(false);
                    HorseObj[3].SetActive(false);
                }
                else if (PlayerPrefs.GetInt("Horse3") == 1 && vehicleCounter == 3)
                {
                    HorseMat.mainTexture = Horsetextures[3];
                    HornMat.mainTexture = HornTextures[3];
                    HorseObj[0].SetActive(true);
                    HorseObj[1].SetActive(false);
                    HorseObj[3].SetActive(false);
                }
                
                else if (PlayerPrefs.GetInt("Horse4") == 1 && vehicleCounter == 4)
                {
                    HorseObj[0].SetActive(false);
                    HorseObj[1].SetActive(false);
                    HorseObj[3].SetActive(true);
                }
                else
                {
                    HorseMat.mainTexture = Horsetextures[0];
                    HornMat.mainTexture = HornTextures[0];
                    print("In back Counter value when presed back"+vehicleCounter);
                }

                break;
                // Swaps the showcase horse for the cart model HorseObj[2] and hides all showcase
                // vehicles.
                case 5:
                currentState = MainMenuState.Cart_Selection;
                    Horse_Canvas.SetActive(false);
                    Cart_Canvas.SetActive(true);
                    HorseObj[1].SetActive(false);
                    HorseObj[2].SetActive(true);
                    HorseObj[3].SetActive(false);

                for (int i = 0; i < vehicles.Length; i++)
                {
                    vehicles[i].SetActive(false);
                }
                break;
            case 6:
                // Is_BigHorse, set by option 7, decides which showcase the cart screen returns to.
                if(Is_BigHorse)
                {
                    currentState = MainMenuState.BigHorse;
                    BigHorse_Canvas.SetActive(true);
                    Cart_Canvas.SetActive(false);
                    HorseObj[2].SetActive(false);
                    HorseObj[3].SetActive(true);
                    BigHorse_Purchased.SetActive(true);
                }
                else
                {
                    currentState = MainMenuState.UniCorn_Mode;
                    Horse_Canvas.SetActive(true);
                    Cart_Canvas.SetActive(false);
                    HorseObj[2].SetActive(false);
                    vehicles[vehicleCounter].SetActive(true);
                }
                break;
            case 7:
                // SelectedHorse 1 marks the big horse as the ride choice; carSelectionOptions
                // writes the same key, 1 for index 4 and 0 otherwise.
                PlayerPrefs.SetInt("SelectedHorse", 1);
                Is_BigHorse = true;
                currentState = MainMenuState.Cart_Selection;
                BigHorse_Canvas.SetActive(false);
                Cart_Canvas.SetActive(true);
                HorseObj[1].SetActive(false);
                HorseObj[2].SetActive(true);
                HorseObj[3].SetActive(false);

                for (int i = 0; i < vehicles.Length; i++)
                {
                    vehicles[i].SetActive(false);
                }
                
                break;
            case 8:
                currentState = MainMenuState.HorseSelection;
                HorseSelectionCanvas.SetActive(true);
                Horse_Canvas.SetActive(false);
                BigHorse_Canvas.SetActive(false);
                // Left true so option 0 can reopen a showcase without a new SelectHorse_Function
                // press.
                HorseSelected = true;
                Anim.SetBool("MoveTowards", false);
                UpdateBuy_PlayButtonBigHorse();
                HorseObj[3].SetActive(false);
                break;
            default:
                print("No Mode Selected");
                break;
        }
    }
    /// <summary>
    /// Invoked by name one second after a showcase opens. Because UpdateBuy_PlayButtonBigHorse
    /// shows HorseObj[0] when BigHorse is not owned, the horse model the caller just hid reappears
    /// after the delay in that case.
    /// </summary>
    void ActivatingDelay()
    {
        UpdateBuy_PlayButtonBigHorse();
    }
    /// <summary>
    /// Shared timeout handler that hides all three info texts, whichever one was shown.
    /// </summary>
    void Delay()
    {
        info_text.SetActive(false);
        info_text1.SetActive(false);
        info_text2.SetActive(false);
    }

    /// <summary>
    /// Chooses where to go back to by SelectHorse, not by currentState. Cases 0 and 1 reopen the
    /// unicorn or cart canvas, 2 and 3 only close vehicle selection, 4 returns to horse selection,
    /// and 5 closes it while showing Vehicles_obj_false. Every case except 5 clears PlayEnable.
    /// </summary>
    public void BackFunction_Garage()
    {
        buttonClick();
        switch (SelectHorse)
        {
            case 0:
                currentState = MainMenuState.UniCorn_Mode;
                Horse_Canvas.SetActive(true);
                vehicleSelectionCanvas.SetActive(false);
                PlayEnable = false;
                Vehicles_obj.SetActive(false);
                Vehicles_obj_false.SetActive(false);
                for (int i = 0; i < selectedTextures.Length; i++)
                {
                    selectedTextures[i].SetActive(false);
                }
                break;
            case 1:
                currentState = MainMenuState.Cart_Selection;
                Cart_Canvas.SetActive(true);
                vehicleSelectionCanvas.SetActive(false);
                Vehicles_obj.SetActive(false);
                Vehicles_obj_false.SetActive(false);
                PlayEnable = false;
                for (int i = 0; i < selectedTextures.Length; i++)
                {
                    selectedTextures[i].SetActive(false);
                }
                break;
            case 2:
                vehicleSelectionCanvas.SetActive(false);
                PlayEnable = false;
                Vehicles_obj.SetActive(false);
                Vehicles_obj_false.SetActive(false);
                for (int i = 0; i < selectedTextures.Length; i++)
                {
                    selectedTextures[i].SetActive(false);
                }
                break;
            case 3:
                vehicleSelectionCanvas.SetActive(false);
                Vehicles_obj.SetActive(false);
                Vehicles_obj_false.SetActive(false);
                PlayEnable = false;
                for (int i = 0; i < selectedTextures.Length; i++)
                {
                    selectedTextures[i].SetActive(false);
                }
                break;
            case 4:
                vehicleSelectionCanvas.SetActive(false);
                HorseSelectionCanvas.SetActive(true);
                Vehicles_obj.SetActive(false);
                Vehicles_obj_false.SetActive(false);
                PlayEnable = false;
                for (int i = 0; i < ModeTextures.Length; i++)
                {
                    ModeTextures[i].SetActive(false);
                }
                break;
            case 5:
                vehicleSelectionCanvas.SetActive(false);
                Vehicles_obj.SetActive(false);
                Vehicles_obj_false.SetActive(true);
                break;
            default:
                print("No Mode Selected");
                break;
        }
    }

    void updateVehicleName(int veh)
    {
		vehicleNameText.text = vehicleNames[veh];
    }

    /// <summary>
    /// topSpeed, acceleration and handling are parallel arrays, so the same index must be valid in
    /// all three.
    /// </summary>
    void updateVehicleStats(int veh)
    {
        topSpeedPlaceHolder.text = topSpeed[veh];
        accelerationPlaceHolder.text = acceleration[veh];
        handlingPlaceHolder.text = handling[veh];
    }

    /// <summary>
    /// Invoked by name two seconds after a failed purchase; it hides every insufficient-cash
    /// message, not just the one shown.
    /// </summary>
    public void disappearMessage()
    {
        for (int i = 0; i < LessStar_Texts.Length; i++)
        {
            LessStar_Texts[i].SetActive(false);
        }
    }

    /// <summary>
    /// Buys the displayed horse when Cash covers its price. For example, with Cash 1500 and price
    /// "1000" for index 2, Horse2 becomes 1, Cash becomes 500 and the buttons switch to play. With
    /// Cash 800, LessStar_Texts[2] shows for 2 s. A missing Cash key reads 0.
    /// </summary>
    public void BuyHorses()
    {
        buttonClick();
        if (PlayerPrefs.GetInt("Cash") >= int.Parse(vehiclePrices[vehicleCounter]))
        {
            PlayerPrefs.SetInt("Horse" + vehicleCounter, 1);
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") - int.Parse(vehiclePrices[vehicleCounter]));
            UpdateBuy_PlayButtons(vehicleCounter);
        }
        else
        {
            LessStar_Texts[vehicleCounter].SetActive(true);
            Invoke("disappearMessage", 2);
        }
    }

    /// <summary>
    /// Sets ownership directly and refreshes the big horse buttons; Cash is not read or changed
    /// here.
    /// </summary>
    public void Purchase_BigHorse()
    {
        PlayerPrefs.SetInt("BigHorse", 1);
        UpdateBuy_PlayButtonBigHorse();
    }

    /// <summary>
    /// The owned branch shows the play button and banner and hides HorseObj[0]. The other branch
    /// only hides the banner and shows HorseObj[0]; it leaves the buy and play buttons as they
    /// were.
    /// </summary>
    public void UpdateBuy_PlayButtonBigHorse()
    {
        if (PlayerPrefs.GetInt("BigHorse") == 1)
        {
            BuyButton_BigHorse.SetActive(false);
            PlayButton_BigHorse.SetActive(true);
            BigHorse_Purchased.SetActive(true);
            HorseObj[0].SetActive(false);
            print("Purchased");
        }
        else
        {
            BigHorse_Purchased.SetActive(false);
            HorseObj[0].SetActive(true);
        }
    }
     /// <summary>
     /// Grants Horse0 to Horse4, the full range vehicleCounter can take. It then refreshes the
     /// buttons for index 0 and records Purchased, which Start reads to keep the purchase button
     /// hidden.
     /// </summary>
     public void PurchaseHorses()
    {
        for (int i = 0; i < 5; i++)
        {
            PlayerPrefs.SetInt("Horse" + i, 1);
        }
        UpdateBuy_PlayButtons(0);
        // Only the Image component is disabled, so the GameObject stays active;
        // UpdateBuy_PlayButtons and carSelectionOptions switch the GameObject itself.
        PurchaseCar_btn.GetComponent<Image>().enabled = false;
        PurchaseCar_text.SetActive(false);
        PlayerPrefs.SetInt("Purchased",1);
    }

    /// <summary>
    /// Sets sixteen Vehicle keys instead of the Horse keys this class checks for ownership, then
    /// hides the purchase button the same way as PurchaseHorses.
    /// </summary>
    public void Purchase_Buses()
    {
        buttonClick();
        for (int i = 0; i < 16; i++)
        {
            PlayerPrefs.SetInt("Vehicle" + i, 1);
        }
        PurchaseCar_btn.GetComponent<Image>().enabled = false;
        PurchaseCar_text.SetActive(false);
        PlayerPrefs.SetInt("Purchased",1);
    }

    /// <summary>
    /// AdsRemoved = 1 is read again in Start so the button stays hidden on later launches.
    /// </summary>
    public void RemoveAds()
    {
        buttonClick();
        RemoveAds_btn.GetComponent<Image>().enabled = false;
        RemoveAds_text.SetActive(false);
        PlayerPrefs.SetInt("AdsRemoved", 1);
    }

    /// <summary>
    /// Shows play for an owned index and buy otherwise. The owned branch also hides
    /// PurchaseCar_btn, but carSelectionOptions re-activates it afterwards for indexes 1 to 4. For
    /// example, an owned index 2 still ends with the purchase button visible there.
    /// </summary>
    void UpdateBuy_PlayButtons(int veh)
    {
        if (PlayerPrefs.GetInt("Horse" + veh) == 1)
        {
            buyButton.SetActive(false);
            PlayButton.SetActive(true);
            PurchaseCar_btn.SetActive(false);
        }
        else
        {
            buyButton.SetActive(true);
            PlayButton.SetActive(false);
        }
    }
    /// <summary>
    /// Options: 0 goes back to level selection, 1 loads the level, and 2 and 3 step left or right
    /// through the five horses with wrap-around.
    /// </summary>
    public void carSelectionOptions(int option)
    {
        buttonClick();
        switch (option)
        {
            case 0:
                currentState = MainMenuState.LevelSelectionScreen;
                levelScreenCanvas.SetActive(true);
                vehicleSelectionCanvas.SetActive(false);
                playScreenCanvas.SetActive(false);
                Vehicles_obj.SetActive(false);
                break;

            case 1:
                //load
                AudioListener.volume = 0;
                // Entering LoadingScreen makes OnGUI draw the bar and makes Update ignore Escape.
                currentState = MainMenuState.LoadingScreen;
                Cart_Canvas.SetActive(false);
                loadingScrenCanvas.SetActive(true);

                PlayerPrefs.SetInt("SelectedVehicle", vehicleCounter);
                print("Truck from Menu " + PlayerPrefs.GetInt("SelectedVehicle"));

                // LoadLevel is the build index stored by levelScreenOption. If that key was never
                // set it reads 0.
                loadingProgress = Application.LoadLevelAsync(PlayerPrefs.GetInt("LoadLevel"));
                StartCoroutine(showProgress());
                break;

            case 2:
                //vehicle left
                int prevVehicle;
                // Wraps below zero. For example, counter 0 becomes 4 and vehicles[0] is hidden;
                // counter 3 becomes 2 and vehicles[3] is hidden. prevVehicle is always the index
                // that was just on screen.
                if (vehicleCounter == 0)
                {
                    vehicleCounter = 4;
                    prevVehicle = 0;
                }
                else
                {
                    vehicleCounter--;
                    prevVehicle = vehicleCounter + 1;
                }
                print("Counter Value left"+vehicleCounter);
                updateVehicleName(vehicleCounter);
                vehicles[prevVehicle].SetActive(false);
                vehicles[vehicleCounter].SetActive(true);
                // CounterValue is read by Start to decide whether HorseObj[3] is shown on the next
                // menu load.
                PlayerPrefs.SetInt("CounterValue", vehicleCounter);
                if (vehicleCounter == 4)
                {
                    PlayerPrefs.SetInt("SelectedHorse", 1);
                    print("Selected horse" + PlayerPrefs.GetInt("SelectedHorse"));
                }
                else
                {
                    HorseMat.mainTexture = Horsetextures[vehicleCounter];
                    HornMat.mainTexture = HornTextures[vehicleCounter];
                    PlayerPrefs.SetInt("SelectedHorse", 0);
                    print("Selected horse" + PlayerPrefs.GetInt("SelectedHorse"));
                }
                
                UpdateBuy_PlayButtons(vehicleCounter);
                // The purchase button is shown for indexes 1 to 4 and hidden for index 0. This
                // runs after UpdateBuy_PlayButtons, so it decides the final state.
                if (vehicleCounter >= 1 && vehicleCounter <= 4)
                {
                    PurchaseCar_btn.SetActive(true);
                }
                else
                {
                    PurchaseCar_btn.SetActive(false);
                }
                break;

            case 3:
                // vehicle right
                int prevVehicle2;
                // Mirror of the left step: counter 4 wraps to 0 and hides vehicles[4]; otherwise
                // the previous index is the new counter minus one.
                if (vehicleCounter == 4)
                {
                    vehicleCounter = 0;
                    prevVehicle2 = 4;
                }
                else
                {
                    vehicleCounter++;
                    prevVehicle2 = vehicleCounter - 1;
                }

                updateVehicleName(vehicleCounter);
                vehicles[prevVehicle2].SetActive(false);
                vehicles[vehicleCounter].SetActive(true);
                PlayerPrefs.SetInt("CounterValue", vehicleCounter);
                if (vehicleCounter == 4)
                {
                    PlayerPrefs.SetInt("SelectedHorse", 1);
                    print("Do not Change texture");
                    
                }
                else
                {
                    HorseMat.mainTexture = Horsetextures[vehicleCounter];
                    HornMat.mainTexture = HornTextures[vehicleCounter];
                    PlayerPrefs.SetInt("SelectedHorse", 0);
                }
                
                UpdateBuy_PlayButtons(vehicleCounter);
                if (vehicleCounter >= 1 && vehicleCounter <= 4)
                {
                    PurchaseCar_btn.SetActive(true);
                }
                else
                {
                    PurchaseCar_btn.SetActive(false);
                }
                break;

            default:
                Debug.Log("Invalid argument in Play Screen Dialogue");
                break;
        }
    }

    void MessageDissapear()
    {
        displayMessageText.SetActive(false);
    }
    /// <summary>
    /// Public so UI events can set or clear the level choice directly; clearing also removes every
    /// level highlight.
    /// </summary>
    public void PlayEnable_Function()
    {
        PlayEnable = true;
    }
    public void PlayDisable_Function()
    {
        PlayEnable = false;
        for (int i = 0; i < selectedTextures.Length; i++)
        {
            selectedTextures[i].SetActive(false);
        }
    }
    /// <summary>
    /// Options: 0 and 1 open store pages, 2 opens settings, 3 opens developerAccountID as a URL, 4
    /// opens level selection, 5 and 6 do nothing, 7 quits, 8 opens an empty URL, 9 opens horse
    /// selection, and 10 closes settings.
    /// </summary>
    public void playScreenOptions(int option)
    {
        switch (option)
        {
            case 0:
                Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
                break;
            case 1:
                buttonClick();
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.unicorn.simulator");
                break;
            //settings
            case 2:
                buttonClick();
                currentState = MainMenuState.SettingsScreen;
                playScreenCanvas.SetActive(false);
                settingsScreenCanvas.SetActive(true);
                break;

            case 3:
                Application.OpenURL(developerAccountID);
                break;

            case 4:
                buttonClick();
                currentState = MainMenuState.LevelSelectionScreen;
                // Locks are refreshed each time, so levels unlocked in play are reflected when the
                // level screen opens.
                UpdateLevel_Locks();
                playScreenCanvas.SetActive(false);
                levelScreenCanvas.SetActive(true);
                currentState = MainMenuState.LevelSelectionScreen;
                break;
            case 5:
                break;
            case 6:
                break;
            // quit game
            case 7:
                Application.Quit();
                break;
            case 8:
                buttonClick();
                Application.OpenURL(string.Empty);
                break;
            case 9:
                // Stops the menu Animator while horse selection is shown; Animation_Delay turns it
                // back on.
                Anim.enabled = false;
                buttonClick();
                currentState = MainMenuState.HorseSelection;
                playScreenCanvas.SetActive(false);
                HorseSelectionCanvas.SetActive(true);
                Vehicles_obj_false.SetActive(false);
                break;
            case 10:
                buttonClick();
                currentState = MainMenuState.PlayScreen;
                playScreenCanvas.SetActive(true);
                settingsScreenCanvas.SetActive(false);
                break;
            default:
                Debug.Log("Invalid argument in Play Screen Dialogue");
                break;
        }
    }
    /// <summary>
    /// Invoked by name one second after Start so the loading canvas covers the menu briefly before
    /// being hidden.
    /// </summary>
    void startPanel()
    {
        loadingScrenCanvas.SetActive(false);
    }


    void Start()
    {
        // Seeds consent as 1 before any choice, so the key always exists; Accept or Decline
        // overwrite it on first run.
        if (!PlayerPrefs.HasKey("GDPRConsent")) PlayerPrefs.SetInt("GDPRConsent",1);
        Invoke("startPanel",1);
        UpdateBuy_PlayButtonBigHorse();
        // Time.timeScale is global and OnApplicationPause sets it to 0, so it is reset here in
        // case the menu opens with time frozen.
        Time.timeScale = 1f;
        currentState = MainMenuState.PlayScreen;
        // The index always starts at 0, although CounterValue may hold another value from an
        // earlier session.
        vehicleCounter = 0;
        // Turning sound or music off mutes the listener, as switchSoundStatus and switchMusicStatus do.
        AudioListener.volume = (PlayerPrefs.GetInt("Sound") == OFF || PlayerPrefs.GetInt("Music") == OFF) ? 0 : 1;
        // FirstTime marks a completed first launch. Before it exists, horse 0 is granted, sound
        // and music are set ON, level 1 is unlocked, Cash starts at 0, and the consent canvas
        // replaces the main menu.
        if (!PlayerPrefs.HasKey("FirstTime"))
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("Horse" + 0, 1);
            PlayerPrefs.SetInt("Sound", ON);
            PlayerPrefs.SetInt("Music", ON);

            MainMenu_canvas.SetActive(false);
            GDPR_Canvas.SetActive(true);

            PlayerPrefs.SetInt("LevelLock", 1);

            //ON = 0, OFF = 1;
            soundStatus = ON;
            musicStatus = ON;
            PlayerPrefs.SetInt("Cash", 0);
        }
        else
        {
            MainMenu_canvas.SetActive(true);
            GDPR_Canvas.SetActive(false);
            soundStatus = PlayerPrefs.GetInt("Sound");
            musicStatus = PlayerPrefs.GetInt("Music");

        }

        // Shows the separate index 4 model only when Horse4 is owned and was last displayed. For
        // example, with CounterValue 4 and Horse4 = 0, the regular model HorseObj[0] is shown.
        // Only the model follows CounterValue; vehicleCounter stays 0.
        if(PlayerPrefs.GetInt("Horse4") == 1 && PlayerPrefs.GetInt("CounterValue") == 4)
        {
            HorseObj[3].SetActive(true);
            HorseObj[0].SetActive(false);
        }
        else
        {
            HorseObj[0].SetActive(true);
            HorseObj[3].SetActive(false);
        }
            
        // Reapplies earlier purchases to the UI because the button images start enabled on every
        // load.
        if (PlayerPrefs.GetInt("Purchased") == 1)
        {
            PurchaseCar_btn.GetComponent<Image>().enabled = false;
            PurchaseCar_text.SetActive(false);
        }

        if (PlayerPrefs.GetInt("AdsRemoved") == 1)
        {
            RemoveAds_btn.GetComponent<Image>().enabled = false;
            RemoveAds_text.SetActive(false);
        }
        
    }

    /// <summary>
    /// Draws the loading bar across the bottom tenth of the screen: a black background, a blue fill
    /// counter percent wide, and the truck icon placed where the fill ends. For example, with
    /// counter 50 on a 1920 by 1080 screen, the bar starts at y 972 and is 108 tall, the fill is
    /// 960 wide, and the 192-wide truck starts at x 960.
    /// </summary>
    void OnGUI()
    {
        switch (currentState)
        {
            case MainMenuState.LoadingScreen:
                GUI.DrawTexture(new Rect(0, Screen.height * 0.9f, Screen.width, Screen.height * 0.1f), blackBG);
                GUI.DrawTexture(new Rect(((counter / 100) * Screen.width), Screen.height * 0.9f, Screen.width * 0.1f, Screen.height * 0.1f), truck);
                GUI.DrawTexture(new Rect(0, Screen.height * 0.9f, ((counter / 100) * Screen.width), Screen.height * 0.1f), blueBG);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Does the same as playScreenOptions option 10, for a separate button binding.
    /// </summary>
    public void settingsBackButton()
    {
        buttonClick();
        settingsScreenCanvas.SetActive(false);
        currentState = MainMenuState.PlayScreen;
        playScreenCanvas.SetActive(true);
    }
   
    /// <summary>
    /// Escape quits from the play screen and returns to it from settings or level selection. Every
    /// other state, including loading and the horse screens, ignores it.
    /// </summary>
    void Update()
    {
        switch (currentState)
        {
            case MainMenuState.PlayScreen:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    Application.Quit();
                }
                break;
            case MainMenuState.SettingsScreen:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    settingsScreenCanvas.SetActive(false);
                    currentState = MainMenuState.PlayScreen;
                    playScreenCanvas.SetActive(true);
                }
                break;
            case MainMenuState.LevelSelectionScreen:
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    levelScreenCanvas.SetActive(false);
                    currentState = MainMenuState.PlayScreen;
                    playScreenCanvas.SetActive(true);
                }
                break;
            case MainMenuState.LoadingScreen:
                break;
            default:
                break;
        }
    }

    public void buttonClick()
    {

        // PlayOneShot lets rapid clicks overlap instead of restarting one another.
        clickSource.PlayOneShot(click);
    }
    void buttonClick_Stop()
    {
        clickSource.Stop();
    }
    
    /// <summary>
    /// Only indexes 0 to 3 change the horse texture; other values are ignored. Unlike
    /// CartColor_Changing, no click is played.
    /// </summary>
    public void Color_Changing(int color_value)
    {
        switch (color_value)
        {
            case 0:
            HorseMat.mainTexture = Horsetextures[0];
            break;
            
            case 1:
            HorseMat.mainTexture = Horsetextures[1];
            break;

            case 2:
            HorseMat.mainTexture = Horsetextures[2];
            break;

            case 3:
            HorseMat.mainTexture = Horsetextures[3];
            break;

            default:
            break;
        }
    }
    /// <summary>
    /// Same four-way texture choice for the cart material; out-of-range values are ignored, but the
    /// click still plays.
    /// </summary>
    public void CartColor_Changing(int color_value)
    {
        buttonClick();
        switch (color_value)
        {
            case 0:
            CartMat.mainTexture = Carttextures[0];
            break;

            case 1:
            CartMat.mainTexture = Carttextures[1];
            break;

            case 2:
            CartMat.mainTexture = Carttextures[2];
            break;

            case 3:
            CartMat.mainTexture = Carttextures[3];
            break;

            default:
            break;
        }
    }
    


    /// <summary>
    /// Freezes game time while the app is paused and restores normal speed on resume.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Time.timeScale = 0f;
        }
        else
        {
            Time.timeScale = 1f;
        }
    }
}
