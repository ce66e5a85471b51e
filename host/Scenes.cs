/*
 * Builds the main menu and each level in code. Register maps build index 0 to MainMenu, 1 to
 * Levels to Level, and the environment name to a lone Terrain object. Each builder makes objects
 * with the small helpers and wires the references between scripts. It then calls Fill, which gives
 * every public reference still null a placeholder, and only then calls Show. The order matters,
 * because Fill keeps any value set before it and Show reads fields that Fill creates hidden.
 */
using System;
using System.Reflection;
using MalbersAnimations;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code as the editor's scene files would build them: the objects, the
/// scripts on them and the references between them. Art is left out.
/// </summary>
public static class Scenes
{
    public const int Levels = 20;
    public const string Environment = "Envirnoment_Farm";

    public static void Register()
    {
        Engine.RegisterScene(0, MainMenu);
        for (int index = 1; index <= Levels; index++)
        {
            // Copies the loop variable so that each lambda keeps its own level. A for loop shares
            // one variable across its iterations, so capturing index directly would hand every
            // level the value 21.
            int level = index;
            Engine.RegisterScene(level, () => Level(level));
        }
        Engine.RegisterScene(Environment, () => new GameObject("Terrain"));
    }

    static void MainMenu()
    {
        MainMenuScript menu = Make<MainMenuScript>("MainMenu");
        menu.RemoveAds_btn = Make<Image>("RemoveAds_btn").gameObject;
        menu.PurchaseCar_btn = Make<Image>("PurchaseCar_btn").gameObject;
        // These are set before Fill, so Fill leaves them as given instead of making six
        // placeholder strings.
        menu.vehicleNames = new[] { "Brown Horse", "White Horse", "Black Horse", "Grey Horse", "Big Horse" };
        menu.vehiclePrices = new[] { "0", "500", "1000", "1500", "2500" };
        Fill(menu);
        Show(menu, "RemoveAds_text", "PurchaseCar_text", "BuyButton_BigHorse", "playScreenCanvas", "loadingScrenCanvas", "LevelLocks", "Twirls_Locks");
        menu.musicSource.clip = menu.bgMusic;
        menu.musicSource.Play();
        // Fill made each of these arrays with six hidden objects, and only element 0 is turned on.
        menu.soundOnOff[0].SetActive(true);
        menu.musicOnOff[0].SetActive(true);

        Fill(Make<HorseMove_menu>("MenuHorse"));
    }

    static void Level(int index)
    {
        GameControllerScript game = Make<GameControllerScript>("GameController");
        game.TimeManager = game.gameObject.AddComponent<TimerScript>();
        // Levels start at 1, so level 1 reads gameTimer[0]. This read happens before Fill(game).
        game.TimeManager.presentLevelTimer = game.gameTimer[index - 1];
        game.adCallerScript = game.gameObject.AddComponent<AdsManager>();
        game.Mobile_Joystick = Make<Image>("Mobile_Joystick").gameObject;
        Animal horse = Make<Animal>("Horse_Cart0"), bigHorse = Make<Animal>("Horse_Cart1");
        foreach (Animal animal in new[] { horse, bigHorse })
        {
            animal.groundSpeed = 1;
            animal.movementS2 = 2;
            animal.movementS3 = 3;
        }
        // Only Horse_Cart0 starts active, and Horse_Cart holds both horses in that order.
        bigHorse.gameObject.SetActive(false);
        game.Horse_Cart = new[] { horse.gameObject, bigHorse.gameObject };
        Fill(game);
        Show(game, "Star_panel", "objectiveElements", "loadingPanel");
        game.bgMusic.Play();

        // Each tagged object is named after its tag and carries a BoxCollider, because trigger
        // scripts such as Barallel_ButtonEnable compare the tag of whatever enters them.
        Tagged("Player");
        Tagged("BigCollider");
        GameObject radio = Tagged("radio");
        new GameObject("Radio_On").transform.parent = radio.transform;
        Hidden("Radio_Off").transform.parent = radio.transform;

        Trigger<Finishing_LevelScript>("FinishTrigger").GameManagerScript = game;
        Fill(Trigger<Final_ObjActivation>("FinishLine"));
        // Matches the name Register gives the terrain scene.
        Make<Envirnoment_loader>("EnvironmentLoader").Envirnoment_Name = Environment;
        Fill(Make<MountAnimal>("Rider"));
        Make<Disable_Text>("IntroText");
        Fill(Make<BlueJAy_Bird>("BlueJay"));
        Fill(Trigger<instruction_ActivatorScript>("InstructionTrigger"));
        Fill(Trigger<FootStep_Sound>("FootStep"));

        // Four gems, the manager that counts them and the gift button they open.
        Generating_ButtonOn giftButton = Trigger<Generating_ButtonOn>("GiftButtonTrigger");
        Fill(giftButton);
        // The button is filled first and hidden after, so its placeholders exist while it waits to
        // be turned on.
        giftButton.gameObject.SetActive(false);
        DiamondManager_Script gems = Make<DiamondManager_Script>("DiamondManager");
        // This is set before Fill and is also the loop bound below, which gives Gem0 to Gem3.
        gems.No_Of_Items = 4;
        gems.Gift_GeneratorTrigger = new[] { giftButton.gameObject, Hidden("Gift_GeneratorTrigger1") };
        Fill(gems);
        Show(gems, "Obj_ToOff");
        for (int i = 0; i < gems.No_Of_Items; i++)
        {
            Diamond_Script gem = Trigger<Diamond_Script>("Gem" + i);
            // Without this, Fill would add a BoxCollider to a separate new object named
            // Diamond_Collider.
            gem.Diamond_Collider = gem.GetComponent<BoxCollider>();
            Fill(gem);
            Show(gem, "Diamond_Mesh", "Shine_Effect");
        }

        // The smith, who takes the gift and walks to the sacks.
        GameObject smith = Tagged("Smith");
        // EndPoint is 20 units further along z. At the agent's default speed of 3.5 units a
        // second, the walk takes about 5.7 seconds.
        smith.transform.position = new Vector3(20, 0, 0);
        smith.AddComponent<NavMeshAgent>();
        // The gift trigger and the stop trigger share this one Animator.
        Animator smithAnimator = smith.AddComponent<Animator>();
        Balcksmith_Move walk = smith.AddComponent<Balcksmith_Move>();
        walk.EndPoint = new GameObject("EndPoint").transform;
        walk.EndPoint.position = new Vector3(20, 0, 20);
        GiftManger_Script gift = Trigger<GiftManger_Script>("GiftTrigger");
        gift.Character_Anim = smithAnimator;
        gift.BlackSmith_Script = walk;
        Fill(gift);
        Show(gift, "Gift_obj_OnCarriage", "Ring_CircleObj");
        Character_BlackSmithStop stop = Trigger<Character_BlackSmithStop>("SmithStop");
        stop.Anim = smithAnimator;
        Fill(stop);
        Show(stop, "Gift_Carate");

        // Sack loading.
        Barallel_ButtonEnable allow = Trigger<Barallel_ButtonEnable>("Barallel_Trigger");
        Place_ButnEnable place = Trigger<Place_ButnEnable>("PlaceTrigger");
        // One Barallel_ButtonEnable is the Manager of both place and sacks, and Place_btn is the
        // same hidden object in both, so they all see one state.
        place.Manager = allow;
        place.Placing_btn = Hidden("Place_btn");
        Sack_Manager sacks = Trigger<Sack_Manager>("SackManager");
        sacks.Manager = allow;
        sacks.Barallel_Trigger = allow.gameObject;
        sacks.Place_btn = place.Placing_btn;
        Fill(sacks);
        // Fill gave Parent_pos six transforms, which are placed at x 0 to 5, y 1, z 30.
        for (int i = 0; i < sacks.Parent_pos.Length; i++)
            sacks.Parent_pos[i].position = new Vector3(i, 1, 30);
        Show(sacks, "Barallel_ToOff", "Yellow_CirlceTrig", "Yellow_Arrow1");
        sacks.RingOutline[0].SetActive(true);

        // Stamina and speed of the two horses.
        Horse_StaminaBtn stamina = Make<Horse_StaminaBtn>("StaminaButton");
        // Stamina covers both horses, but pushing drives only the first.
        stamina.Animal_Manager = new[] { horse, bigHorse };
        Fill(stamina);
        pushing push = Make<pushing>("PushButton");
        push.Animal_ManagerScript = horse;
        Fill(push);

        // A deer that walks round three points, and the places where it stops to eat.
        GameObject deer = Tagged("Deer");
        deer.transform.position = new Vector3(-50, 0, 0);
        deer.AddComponent<NavMeshAgent>().speed = 0.7f;
        Deer_LocomotionScript walkRound = deer.AddComponent<Deer_LocomotionScript>();
        walkRound.Deer_Animator = deer.AddComponent<Animator>();
        // The three corners sit at y 0, at (-50, 10), (-40, 10) and (-40, 0). The deer starts at
        // (-50, 0).
        walkRound.Locomotion_Points = new[] { Point("DeerPoint0", -50, 10), Point("DeerPoint1", -40, 10), Point("DeerPoint2", -40, 0) };
        Deer_Animatortrigger eat = Trigger<Deer_Animatortrigger>("DeerEatTrigger");
        eat.Deer = deer;
        // Both eating triggers drive the same Animator as the walk.
        eat.Deer_Animator = walkRound.Deer_Animator;
        Goat_AnimatorTrig graze = Trigger<Goat_AnimatorTrig>("GoatEatTrigger");
        graze.Deer = deer;
        graze.Deer_Animator = walkRound.Deer_Animator;
        graze.Delay_Time = 5;
        Fill(graze);

        Hurdle_DetectionScript hurdle = Make<Hurdle_DetectionScript>("Hurdle");
        hurdle.transform.position = new Vector3(100, 0, 0);
        Fill(hurdle);
        Show(hurdle, "Nav_Agent");
        Make<lookAtDest>("LookAt").Target = Point("Target", 10, 10);
    }

    static T Make<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    static T Trigger<T>(string name) where T : Component, new()
    {
        T script = Make<T>(name);
        // The collider lets trigger events reach the script.
        script.gameObject.AddComponent<BoxCollider>();
        return script;
    }

    static GameObject Tagged(string tag)
    {
        GameObject go = new GameObject(tag) { tag = tag };
        go.AddComponent<BoxCollider>();
        return go;
    }

    static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static Transform Point(string name, float x, float z)
    {
        Transform point = new GameObject(name).transform;
        point.position = new Vector3(x, 0, z);
        return point;
    }

    /// <summary>Turns on the objects in the named fields, which start hidden.</summary>
    static void Show(Component script, params string[] fields)
    {
        foreach (string field in fields)
        {
            object value = script.GetType().GetField(field).GetValue(script);
            // A GameObject[] field turns on every element, and any other value is cast to one
            // GameObject.
            foreach (GameObject go in value as GameObject[] ?? new[] { (GameObject)value })
                go.SetActive(true);
        }
    }

    /// <summary>
    /// This is the generic definition, which Plain closes over a type known only at run time.
    /// </summary>
    static readonly MethodInfo AddComponent = typeof(GameObject).GetMethod(nameof(GameObject.AddComponent));

    /// <summary>
    /// Fills each reference the scene leaves empty with a plain object named after the field, and
    /// each array with six (Stars with three, starsCanvas with fifteen, a level's textures with one a
    /// level). A GameObject starts hidden.
    /// </summary>
    static void Fill(Component script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            // A value-type field boxes to a non-null value, so int, float and bool fields are
            // never changed.
            if (field.GetValue(script) != null)
                continue;
            if (type.IsArray)
            {
                // For example, Parent_pos gets six elements named Parent_pos0 to Parent_pos5.
                int count = field.Name switch { "Stars" => 3, "starsCanvas" => 15, "selectedTextures" or "ModeTextures" => Levels, _ => 6 };
                Array items = Array.CreateInstance(type.GetElementType(), count);
                for (int i = 0; i < items.Length; i++)
                    items.SetValue(Plain(type.GetElementType(), field.Name + i), i);
                field.SetValue(script, items);
            }
            else
                field.SetValue(script, Plain(type, field.Name));
        }
    }

    static object Plain(Type type, string name)
    {
        if (type == typeof(string))
            return name;
        if (type == typeof(GameObject))
            return Hidden(name);
        if (type == typeof(Transform))
            return new GameObject(name).transform;
        // A component is added to a new active object named after the field.
        if (typeof(Component).IsAssignableFrom(type))
            return AddComponent.MakeGenericMethod(type).Invoke(new GameObject(name), null);
        // Anything else must be a UnityEngine.Object with a parameterless constructor.
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
        asset.name = name;
        return asset;
    }
}
