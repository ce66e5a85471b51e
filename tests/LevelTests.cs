/*
 * Runs whole level scenes and checks what their scripts do over game time: scene start, pause and
 * menus, level clear with stars, cash and locks, timers, gems and gifts, the smith, sacks,
 * stamina, the deer and other triggers. Each test launches a build index and drives it with Do
 * commands such as click, enter, exit, hit, move, wait and background. It then reads the results
 * back through Shown, Exists, Get, The and Saved. Waits usually come in pairs just before and
 * after a deadline, so each pair pins a delayed step to a narrow window. Values given to Save
 * before Launch set up the case under test.
 */
using System.Linq;
using CinemaDirector;
using MalbersAnimations;
using MalbersAnimations.HAP;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 13 to 27: a level, build index 1 and on.</summary>
public class LevelTests : Play
{
    /// <summary>
    /// Launch(3) should reset LevelClearAdCheck to 0, and with Music saved as 1 the level should
    /// start with AudioListener.volume at 0. The next scene should be 4, one past the launched
    /// index. The intro cutscene should already be playing.
    /// </summary>
    [Fact]
    public void LevelStartSetsTheSceneGoing()
    {
        Save("LevelClearAdCheck", 1);
        Save("SelectedHorse", 1);
        Save("Music", 1);
        Launch(3);
        Assert.Equal(0, Saved("LevelClearAdCheck"));
        Assert.Equal(4, Get<int>("GameControllerScript.NextScene"));
        Assert.True(The<Cutscene>().Playing);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Exists("Terrain"));
        Assert.True(Get<Animator>("BlueJAy_Bird.Anim_Bird").GetBool("MoveForward"));
        // The waits of 0.9 s and then 0.2 s bracket the one-second mark. At that mark the loading
        // panel and the first cart give way to the second cart, and the bird's MoveForward goes
        // off.
        Do("wait 0.9");
        Assert.True(Shown("loadingPanel"));
        Assert.True(Shown("Horse_Cart0"));
        Do("wait 0.2");
        Assert.False(Shown("loadingPanel"));
        Assert.False(Shown("Horse_Cart0"));
        Assert.True(Shown("Horse_Cart1"));
        Assert.False(Get<Animator>("BlueJAy_Bird.Anim_Bird").GetBool("MoveForward"));
        Assert.False(The<Rider3rdPerson>().Mounted);
        // Mounting should happen between 1.1 s and 2.1 s of game time.
        Do("wait 1");
        Assert.True(The<Rider3rdPerson>().Mounted);
        // IntroText exists at 4.9 s and is gone by 5.1 s, which pins its removal near the
        // five-second mark.
        Do("wait 2.8");
        Assert.True(Exists("IntroText"));
        Do("wait 0.2");
        Assert.False(Exists("IntroText"));
    }

    /// <summary>
    /// The pause ad is asked for, and the objective and joystick image hide, as soon as pauseGame
    /// is clicked. Time keeps running through the first 0.1 s and has stopped by 0.25 s.
    /// </summary>
    [Fact]
    public void PauseAsksForAnAdAndFreezesTimeUntilResumed()
    {
        Launch(3);
        Do("click GameControllerScript pauseGame", "wait 0.1");
        Assert.Equal(new[] { "pause" }, The<AdsManager>().Asked);
        Assert.True(Shown("pauseDialogue"));
        Assert.False(Shown("objectiveElements0"));
        Assert.False(Commands.Find("Mobile_Joystick").GetComponent<Image>().enabled);
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.15");
        Assert.Equal(0, Time.timeScale);
        // Going to the background and back must leave a paused game frozen.
        Do("background on", "background off");
        Assert.Equal(0, Time.timeScale);
        // pauseElements 2 acts as resume: time, the objective and the joystick image come back and
        // the dialogue hides.
        Do("click GameControllerScript pauseElements 2");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("pauseDialogue"));
        Assert.True(Shown("objectiveElements0"));
        Assert.True(Commands.Find("Mobile_Joystick").GetComponent<Image>().enabled);

        // With AdsRemoved set, a second pause must add nothing to Asked. With Sound saved as 1,
        // resuming after 0.3 s leaves the volume at 0.
        Save("AdsRemoved", 1);
        Do("click GameControllerScript pauseGame");
        Assert.Single(The<AdsManager>().Asked);
        Save("Sound", 1);
        Do("wait 0.3", "click GameControllerScript pauseElements 2");
        Assert.Equal(0, AudioListener.volume);
    }

    /// <summary>
    /// Each button is clicked from the pause state once time has frozen. After 0.02 s the loaded
    /// level must match the row. Scene 0 is recognised by its MainMenu object and every other scene
    /// by GameController.
    /// </summary>
    [Theory]
    [InlineData("pauseElements 0", 0)]
    [InlineData("pauseElements 1", 3)]
    [InlineData("pauseElements 3", 4)]
    [InlineData("levelClearMenu 0", 1)]
    [InlineData("levelClearMenu 1", 3)]
    [InlineData("levelClearMenu 2", 4)]
    [InlineData("levelClearMenu 3", 7)]
    [InlineData("levelClearMenu 4", 12)]
    [InlineData("levelClearMenu 5", 17)]
    [InlineData("gameOverMenu 0", 1)]
    [InlineData("gameOverMenu 1", 3)]
    public void MenuButtonsLoadTheirScenes(string button, int scene)
    {
        Launch(3);
        Do("click GameControllerScript pauseGame", "wait 0.3", "click GameControllerScript " + button, "wait 0.02");
        Assert.Equal(scene, Application.loadedLevel);
        Assert.True(Exists(scene == 0 ? "MainMenu" : "GameController"));
    }

    [Fact]
    public void LevelClearAwardsStarsAndCashThenFreezes()
    {
        // Launched at build index 2, a clear should raise LevelLock to 3.
        Launch(2);
        // BigCollider entering FinishTrigger clears the level, and the dialogue is up by 0.6 s.
        Do("enter FinishTrigger BigCollider", "wait 0.6");
        Assert.True(Shown("levelClearDialogue"));
        Assert.Equal(3, Saved("LevelLock"));
        // By 1.1 s all three stars show and 3 cash has been paid, while time is still running.
        Do("wait 0.5");
        Assert.True(Shown("Stars2"));
        Assert.Equal(3, Saved("Cash"));
        Assert.Equal(1, Time.timeScale);
        // By 3.1 s the level clear ad has been asked for exactly once and time and volume are at
        // 0. Cash stays at 3, so it is not paid twice.
        Do("wait 2");
        Assert.Equal(new[] { "level clear" }, The<AdsManager>().Asked);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(3, Saved("Cash"));

        // Finishing_LevelObj must show 0.02 s after the Player enters FinishLine, even with time
        // frozen at 0.
        Do("enter FinishLine Player", "wait 0.02");
        Assert.True(Shown("Finishing_LevelObj"));
    }

    /// <summary>
    /// The rows pin the thresholds on presentLevelTimer: 160 or more gives three stars, 100 to just
    /// under 160 gives two, 1 to just under 100 gives one, and below 1 gives none. Cash always
    /// equals the star count. The timer script is disabled first so the value set here holds
    /// through the 1.1 s wait.
    /// </summary>
    [Theory]
    [InlineData(160f, 3, 3)]
    [InlineData(159.9f, 2, 2)]
    [InlineData(100f, 2, 2)]
    [InlineData(99.9f, 1, 1)]
    [InlineData(1f, 1, 1)]
    [InlineData(0.9f, 0, 0)]
    public void StarsAndCashFollowTheTimeLeft(float timeLeft, int stars, int cash)
    {
        Launch(3);
        The<TimerScript>().enabled = false;
        The<TimerScript>().presentLevelTimer = timeLeft;
        Do("click GameControllerScript LevelClear", "wait 1.1");
        Assert.Equal(stars, new[] { "Stars0", "Stars1", "Stars2" }.Count(Shown));
        Assert.Equal(cash, Saved("Cash"));
    }

    /// <summary>
    /// A clear raises LevelLock to one past the level when the lock is lower: level 3 with lock 2
    /// gives 4. A higher lock of 5 is left alone, and level 5 with lock 1 gives 5, not 6.
    /// </summary>
    [Theory]
    [InlineData(3, 2, 4)]
    [InlineData(3, 5, 5)]
    [InlineData(5, 1, 5)]
    public void LevelClearRaisesTheLockToFiveAtMost(int level, int lockBefore, int lockAfter)
    {
        Save("LevelLock", lockBefore);
        Launch(level);
        Do("click GameControllerScript LevelClear");
        Assert.Equal(lockAfter, Saved("LevelLock"));
    }

    /// <summary>
    /// A second LevelClear in the same scene must not ask for the ad again. After relaunching with
    /// AdsRemoved, no ad is asked for, yet the dialogue still shows.
    /// </summary>
    [Fact]
    public void LevelClearAsksForItsAdOnceAndNotWhenAdsAreRemoved()
    {
        Launch(3);
        Do("click GameControllerScript LevelClear", "wait 0.6", "click GameControllerScript LevelClear", "wait 0.6");
        Assert.Equal(new[] { "level clear" }, The<AdsManager>().Asked);
        Save("AdsRemoved", 1);
        Launch(3);
        Do("click GameControllerScript LevelClear", "wait 0.6");
        Assert.Empty(The<AdsManager>().Asked);
        Assert.True(Shown("levelClearDialogue"));
    }

    /// <summary>
    /// A mode clear writes only its own key and never LevelLock, and only when the value rises.
    /// Level 7 keeps a stored 4 for TwirlsMode, and level 12 keeps a stored 4 for BumpyCurvesMode.
    /// The endless clear at level 18 leaves ZigZagMode at 0.
    /// </summary>
    [Theory]
    [InlineData("LevelClear_TwirlMode", 8, "TwirlsMode", 0, 3)]
    [InlineData("LevelClear_TwirlMode", 12, "TwirlsMode", 0, 5)]
    [InlineData("LevelClear_TwirlMode", 7, "TwirlsMode", 4, 4)]
    [InlineData("LevelClear_BumpyCurvesMode", 13, "BumpyCurvesMode", 0, 3)]
    [InlineData("LevelClear_BumpyCurvesMode", 12, "BumpyCurvesMode", 4, 4)]
    [InlineData("LevelClear_ZigZagMode", 18, "ZigZagMode", 0, 3)]
    [InlineData("LevelClear_ZigZagMode", 17, "ZigZagMode", 4, 4)]
    [InlineData("LevelClear_EndlessMode", 18, "ZigZagMode", 0, 0)]
    public void ModeClearsStoreTheirOwnProgress(string clear, int level, string key, int before, int stored)
    {
        Save(key, before);
        Launch(level);
        Do("click GameControllerScript " + clear, "wait 0.6");
        Assert.Equal(stored, Saved(key));
        Assert.Equal(0, Saved("LevelLock"));
        Assert.True(Shown("levelClearDialogue"));
    }

    /// <summary>
    /// presentLevelTimer drops by 2 over a 2 s wait, compared to one decimal place, and holds while
    /// the app is in the background. It stops at 0 rather than going negative: 0.5 less a 1 s wait
    /// gives 0.
    /// </summary>
    [Fact]
    public void TimerCountsDownWithGameTimeAndStopsAtZero()
    {
        Launch(3);
        TimerScript timer = The<TimerScript>();
        float start = timer.presentLevelTimer;
        Do("wait 2");
        Assert.Equal(start - 2, timer.presentLevelTimer, 1);
        Do("background on", "wait 2");
        Assert.Equal(start - 2, timer.presentLevelTimer, 1);
        Do("background off");
        timer.presentLevelTimer = 0.5f;
        Do("wait 1");
        Assert.Equal(0, timer.presentLevelTimer);
    }

    /// <summary>
    /// Both game over buttons ask for the game over ad and show the dialogue without Star_panel
    /// within 0.9 s. They then freeze time between 0.9 s and 1.1 s.
    /// </summary>
    [Theory]
    [InlineData("gameOver")]
    [InlineData("GameOverInWater")]
    public void GameOverAsksForAnAdAndFreezesASecondLater(string button)
    {
        Launch(3);
        Do("click GameControllerScript " + button, "wait 0.9");
        Assert.Equal(new[] { "game over" }, The<AdsManager>().Asked);
        Assert.True(Shown("gameOverDialogue"));
        Assert.False(Shown("Star_panel"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        Do("wait 0.2");
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// PlayMusic toggles bgMusic, which starts out playing: the first click stops it and shows
    /// Radio_Off, and the second restarts it and shows Radio_On.
    /// </summary>
    [Fact]
    public void RadioTogglesTheMusicAndControlsOpenOnlyFromTheObjective()
    {
        Launch(3);
        AudioSource music = Get<AudioSource>("GameControllerScript.bgMusic");
        Assert.True(music.isPlaying);
        Do("click GameControllerScript PlayMusic");
        Assert.True(Shown("Radio_Off"));
        Assert.False(Shown("Radio_On"));
        Assert.False(music.isPlaying);
        Do("click GameControllerScript PlayMusic");
        Assert.True(Shown("Radio_On"));
        Assert.False(Shown("Radio_Off"));
        Assert.True(music.isPlaying);

        // GameplayButtons 0 must not open the controls while paused. After a fresh Launch it opens
        // them and hides the objective.
        Do("click GameControllerScript pauseGame", "click GameControllerScript GameplayButtons 0");
        Assert.False(Shown("controlDialogue"));
        Launch(3);
        Do("click GameControllerScript GameplayButtons 0");
        Assert.True(Shown("controlDialogue"));
        Assert.False(Shown("objectiveElements0"));
    }

    [Fact]
    public void GemsAreCountedOnceAndOpenTheGiftTriggers()
    {
        Launch(3);
        // A single entry hides the gem's mesh, collider and shine, shows the glitter and plays one
        // sound.
        Do("enter Gem0 Player");
        Diamond_Script gem = Commands.Find("Gem0").GetComponent<Diamond_Script>();
        Assert.False(gem.Diamond_Mesh.activeSelf);
        Assert.False(gem.Diamond_Collider.enabled);
        Assert.False(gem.Shine_Effect.activeSelf);
        Assert.True(gem.Glitter_Effect.activeSelf);
        Assert.Equal(1, gem.Source.oneShots);
        // Leaving and re-entering must not count the gem twice, so the count reads 1.
        Do("exit Gem0 Player", "enter Gem0 Player", "wait 0.1");
        Assert.Equal("1", Get<Text>("DiamondManager_Script.Diamond_Count").text);
        Assert.True(Get<Animation>("DiamondManager_Script.Diamond_img").isPlaying);
        Assert.True(Shown("SingleObj_ToActivate0"));
        Assert.False(Shown("SingleObj_ToActivate1"));
        // The collected gem is still there at 0.9 s and gone by 1.05 s.
        Do("wait 0.8");
        Assert.True(Exists("Gem0"));
        Do("wait 0.15");
        Assert.False(Exists("Gem0"));

        // SingleObj_ToActivate entries open as gems are counted: index 1 once three gems are in,
        // index 3 with the fourth. GiftButtonTrigger and the gift generator trigger appear only
        // with the fourth gem.
        Do("enter Gem1 Player", "enter Gem2 Player", "wait 0.05");
        Assert.Equal("3", Get<Text>("DiamondManager_Script.Diamond_Count").text);
        Assert.True(Shown("SingleObj_ToActivate1"));
        Assert.False(Shown("GiftButtonTrigger"));
        Do("enter Gem3 Player", "wait 0.02");
        Assert.True(Shown("SingleObj_ToActivate3"));
        Assert.True(Shown("GiftButtonTrigger"));
        Assert.True(Shown("Gift_GeneratorTrigger1"));
    }

    [Fact]
    public void GiftButtonShowsWhileThePlayerIsInsideAndGiftsNeedEveryGem()
    {
        Launch(3);
        // Generate_Gifts clicked before any gem is counted plays the third-text cutscene and one
        // sound, and leaves the gifts hidden.
        Do("click DiamondManager_Script Generate_Gifts");
        Assert.True(Get<Cutscene>("DiamondManager_Script.Cutscene_3rdText").Playing);
        Assert.Equal(1, Get<AudioSource>("DiamondManager_Script.Source").oneShots);
        Assert.False(Shown("Gifts0"));
        Assert.True(Shown("Obj_ToOff0"));
        for (int i = 0; i < 4; i++)
            Do("enter Gem" + i + " Player", "wait 0.02");
        // Only the Player brings up Generate_GiftBtn; BigCollider entering the trigger does
        // nothing.
        Do("enter GiftButtonTrigger BigCollider");
        Assert.False(Shown("Generate_GiftBtn"));
        Do("enter GiftButtonTrigger Player");
        Assert.True(Shown("Generate_GiftBtn"));
        Do("exit GiftButtonTrigger Player");
        Assert.False(Shown("Generate_GiftBtn"));
        // With all four gems counted, Generate_Gifts shows the gifts and hides Obj_ToOff0, even
        // after the Player has left the trigger.
        Do("click DiamondManager_Script Generate_Gifts");
        Assert.True(Shown("Gifts0"));
        Assert.True(Shown("Gifts5"));
        Assert.False(Shown("Obj_ToOff0"));
    }

    [Fact]
    public void GiftHandOverSendsTheSmithToTheEndPoint()
    {
        Launch(3);
        // Ring_CircleObj is up at 0.4 s. By 0.55 s the hand-over is done: the ring effects and the
        // gift with the smith show, the carriage gifts hide, the circle is removed and the
        // trigger's box is disabled.
        Do("enter GiftTrigger BigCollider", "wait 0.4");
        Assert.True(Shown("Ring_CircleObj"));
        Do("wait 0.15");
        Assert.True(Shown("Ring_effect0") && Shown("Ring_effect1") && Shown("Gift_WithSmith") && Shown("Glitter_effect"));
        Assert.False(Shown("Gift_obj_OnCarriage0") || Shown("Gift_obj_OnCarriage1"));
        Assert.False(Exists("Ring_CircleObj"));
        Assert.True(Shown("Next_ObjToActive0"));
        Assert.Equal(1, Get<AudioSource>("GiftManger_Script.Source").oneShots);
        Assert.False(Commands.Find("GiftTrigger").GetComponent<BoxCollider>().enabled);
        GameObject smith = Commands.Find("Smith");
        Assert.True(smith.GetComponent<Animator>().GetBool("Walk"));
        // The smith walks toward z 20, and one second later should be between 3.4 and 3.8 along z.
        Assert.Equal(20, smith.GetComponent<NavMeshAgent>().destination.z);
        Do("wait 1");
        Assert.InRange(smith.transform.position.z, 3.4f, 3.8f);

        // SmithStop shows Gift_Carate when the Player arrives. When the Smith arrives, it stops
        // the walk and hides the crate.
        Do("enter SmithStop Player");
        Assert.True(Shown("Gift_Carate"));
        Do("enter SmithStop Smith");
        Assert.False(smith.GetComponent<Animator>().GetBool("Walk"));
        Assert.False(Shown("Gift_Carate"));
    }

    [Fact]
    public void FourSacksAreLoadedOneAPushAndOpenTheNextStage()
    {
        Launch(3);
        Sack_Manager sacks = The<Sack_Manager>();
        // Every slot is turned 90 degrees about y, so the rotation check below proves that a sack
        // takes its slot's rotation.
        foreach (Transform slot in sacks.Parent_pos)
            slot.rotation = Quaternion.Euler(0, 90, 0);
        // The Smith alone in PlaceTrigger must not bring up Place_btn.
        Do("enter PlaceTrigger Smith");
        Assert.False(Shown("Place_btn"));
        for (int sack = 0; sack < 4; sack++)
        {
            // Each round leaves and re-enters both triggers, so both enter messages fire afresh
            // with the Player and the Smith inside.
            Do("exit PlaceTrigger Smith", "exit Barallel_Trigger Player", "enter Barallel_Trigger Player", "enter PlaceTrigger Smith");
            Assert.True(Shown("Place_btn"));
            Do("click Sack_Manager On_lift");
            Assert.True(sacks.Anim.GetBool("Pull"));
            Do("click Sack_Manager SetActive_Barallels", "click Sack_Manager OnPush");
            Assert.False(The<Barallel_ButtonEnable>().Activate_PushBtn);
            Assert.False(sacks.Anim.GetBool("Pull"));
            Assert.True(sacks.Barallel[sack].activeSelf);
            Assert.False(sacks.Barallel_ToOff[sack].activeSelf);
            // After one second the sack should sit in its slot at the slot's x and rotation, with
            // its Rigidbody gone and Counter one higher. The next ring outline shows only after
            // the first three sacks.
            Do("wait 1");
            Assert.Equal(sack + 1, sacks.Counter);
            Assert.Equal(sacks.Parent_pos[sack].position.x, sacks.Barallel[sack].transform.position.x);
            Assert.Same(sacks.Parent_pos[sack], sacks.Barallel[sack].transform.parent);
            Assert.Equal(sacks.Parent_pos[sack].rotation, sacks.Barallel[sack].transform.rotation);
            Assert.Null(sacks.Barallel[sack].GetComponent<Rigidbody>());
            Assert.Equal(sack < 3, sacks.RingOutline[sack + 1].activeSelf);
        }
        Assert.False(Shown("Barallel_Trigger") || Shown("Yellow_CirlceTrig") || Shown("Place_btn") || Shown("Yellow_Arrow1"));
        Assert.True(Shown("Mount_YellowTrig") && Shown("Arrows_towards") && Shown("Text_Enabled") && Shown("Enable_obj5"));

        // A hit from the Player places the fifth sack, index 4, in slot 4 at x 4.
        Do("hit SackManager Player");
        Assert.Same(sacks.Parent_pos[4], sacks.Barallel[4].transform.parent);
        Assert.Equal(4, sacks.Barallel[4].transform.position.x);
        Assert.Equal(sacks.Parent_pos[4].rotation, sacks.Barallel[4].transform.rotation);
    }

    [Fact]
    public void StaminaDrainsRefillsAtSpeedTwoAndHoldsFullOnDismount()
    {
        Launch(3);
        Horse_StaminaBtn stamina = The<Horse_StaminaBtn>();
        // One second of draining takes the bar from full to 0.94, about 0.06 a second.
        // Trot_BtnFunction then holds the bar and stops the animation.
        Do("click Horse_StaminaBtn Stamina_Horse", "wait 1");
        Assert.Equal(0.94f, stamina.Fill_image.fillAmount, 2);
        Assert.True(stamina.Stamina_Animation.isPlaying);
        Do("click Horse_StaminaBtn Trot_BtnFunction", "wait 1");
        Assert.Equal(0.94f, stamina.Fill_image.fillAmount, 2);
        Assert.False(stamina.Stamina_Animation.isPlaying);

        // Sixteen more seconds bring the bar near empty and drop both horses to ground speed 2. It
        // is full again 16.7 s later.
        Do("click Horse_StaminaBtn Stamina_Horse", "wait 16");
        Assert.InRange(stamina.Fill_image.fillAmount, 0, 0.03f);
        Assert.Equal(2, stamina.Animal_Manager[0].groundSpeed);
        Assert.Equal(2, stamina.Animal_Manager[1].groundSpeed);
        Do("wait 16.7");
        Assert.Equal(1, stamina.Fill_image.fillAmount);
        Assert.False(stamina.Stamina_Animation.isPlaying);

        // Dismounting brings the bar back to 1 within 0.02 s and keeps it there.
        Do("click Horse_StaminaBtn Stamina_Horse", "wait 1", "click Horse_StaminaBtn On_DisMountFill", "wait 0.02");
        Assert.Equal(1, stamina.Fill_image.fillAmount);
        Do("wait 1");
        Assert.Equal(1, stamina.Fill_image.fillAmount);
    }

    [Fact]
    public void PushingBoostsTheSpeedForSevenSecondsAndItsBarDrains()
    {
        Launch(3);
        pushing push = The<pushing>();
        float bar = push.fill_image.fillAmount;
        // The push bar loses 0.3 over 0.5 s, so 0.6 a second.
        Do("wait 0.5");
        Assert.Equal(bar - 0.3f, push.fill_image.fillAmount, 3);
        Do("click pushing Incresing_Speed");
        Assert.Equal(3, push.Animal_ManagerScript.groundSpeed);
        // The boost to ground speed 3 outlasts 6.9 s and is back to 2 by 7.1 s.
        Do("wait 6.9");
        Assert.Equal(3, push.Animal_ManagerScript.groundSpeed);
        Do("wait 0.2");
        Assert.Equal(2, push.Animal_ManagerScript.groundSpeed);
    }

    [Fact]
    public void DeerWalksItsRoundStopsForThePlayerAndToEat()
    {
        Launch(3);
        GameObject deer = Commands.Find("Deer");
        NavMeshAgent agent = deer.GetComponent<NavMeshAgent>();
        Animator animator = deer.GetComponent<Animator>();
        // The deer heads for z 10 first. By 14.6 s it is heading for x -40, and at 43.2 s for x
        // -50, z 10.
        Do("wait 0.1");
        Assert.Equal(10, agent.destination.z);
        Assert.True(animator.GetBool("Walk"));
        Do("wait 14.5");
        Assert.Equal(-40, agent.destination.x);
        Do("wait 28.6");
        Assert.Equal(10, agent.destination.z);
        Assert.Equal(-50, agent.destination.x);

        // BigCollider nearby stops the deer: speed 0 and Walk off. Leaving restores Walk and speed
        // 0.7.
        Do("enter Deer BigCollider", "wait 1");
        Assert.False(animator.GetBool("Walk"));
        Assert.Equal(0, agent.speed);
        Do("exit Deer BigCollider");
        Assert.True(animator.GetBool("Walk"));
        Assert.Equal(0.7f, agent.speed);

        // Eating lasts about ten seconds: the deer is still eating at 9.9 s and walking again at
        // 10.1 s.
        Do("enter DeerEatTrigger Deer", "wait 9.9");
        Assert.True(animator.GetBool("Eat"));
        Assert.Equal(0, agent.speed);
        Do("wait 0.2");
        Assert.False(animator.GetBool("Eat"));
        Assert.Equal(0.7f, agent.speed);

        AudioSource sound = Get<AudioSource>("Goat_AnimatorTrig.Source");
        // The exit and re-entry made while the deer is stopped give no second sound, and the stop
        // lasts about five seconds. The pair made after the stop plays the sound again.
        Do("enter GoatEatTrigger Deer", "exit GoatEatTrigger Deer", "enter GoatEatTrigger Deer", "wait 4.9");
        Assert.Equal(1, sound.oneShots);
        Assert.Equal(0, agent.speed);
        Do("wait 0.2");
        Assert.Equal(0.7f, agent.speed);
        Do("exit GoatEatTrigger Deer", "enter GoatEatTrigger Deer");
        Assert.Equal(2, sound.oneShots);
    }

    [Fact]
    public void HurdleRayTurnsTheAgentOffForAPlayerAndOnForAnythingElse()
    {
        Launch(3);
        // Nav_Agent stays hidden with the Player at z 4 or z 20. BigCollider at z 3 shows it, and
        // the Player at z 2 hides it again.
        Do("move Player 100 0 4", "wait 0.02");
        Assert.False(Shown("Nav_Agent"));
        Do("move Player 100 0 20", "wait 0.02");
        Assert.False(Shown("Nav_Agent"));
        Do("move BigCollider 100 0 3", "wait 0.02");
        Assert.True(Shown("Nav_Agent"));
        Do("move Player 100 0 2", "wait 0.02");
        Assert.False(Shown("Nav_Agent"));
    }

    [Fact]
    public void LookAtTurnsTowardTheTargetAndANewerOneReplacesTheOlder()
    {
        Launch(3);
        lookAtDest look = The<lookAtDest>();
        // From a forward start with the target at (10, 5, 0), one 0.02 s frame turns the facing
        // only part way, x about 0.15, and keeps it level despite the target's height. After 3 s
        // the facing points along x.
        look.transform.rotation = Quaternion.identity;
        look.Target.position = new Vector3(10, 5, 0);
        Do("wait 0.02");
        Vector3 facing = look.transform.TransformDirection(Vector3.forward);
        Assert.Equal(0, facing.y, 3);
        Assert.InRange(facing.x, 0.15f, 0.16f);
        Do("wait 3");
        Assert.Equal(1, look.transform.TransformDirection(Vector3.forward).x, 2);

        // With smooth off the facing goes straight at the raised target: y is 0.71, a 45 degree
        // climb.
        look.smooth = false;
        look.Target.position = new Vector3(0, 10, 10);
        Do("wait 0.02");
        Assert.Equal(0.71f, look.transform.TransformDirection(Vector3.forward).y, 2);

        // Reloading scene 3 should keep this object active but strip its lookAtDest, leaving
        // lookAtDest.LookAt as the one The finds.
        Do("click GameControllerScript levelClearMenu 1", "wait 0.05");
        Assert.Null(look.GetComponent<lookAtDest>());
        Assert.Same(lookAtDest.LookAt, The<lookAtDest>());
        Assert.True(look.gameObject.activeInHierarchy);
    }

    [Fact]
    public void HintShowsOnTheFirstEntryAndFootstepsSoundOnEveryExit()
    {
        Launch(3);
        // BigCollider does not count. The Player's first entry shows MountInstructions and removes
        // the trigger.
        Do("enter InstructionTrigger BigCollider");
        Assert.False(Shown("MountInstructions"));
        Do("enter InstructionTrigger Player", "wait 0.02");
        Assert.True(Shown("MountInstructions"));
        Assert.False(Exists("InstructionTrigger"));

        AudioSource steps = Get<AudioSource>("FootStep_Sound.Source");
        // Footsteps play FootStep_Sound's clip on every exit, Deer's and Player's alike, which
        // gives two.
        Do("enter FootStep Deer", "exit FootStep Deer", "enter FootStep Player", "exit FootStep Player");
        Assert.Equal(2, steps.oneShots);
        Assert.Same(Get<AudioClip>("FootStep_Sound.Clip"), steps.lastOneShot);
    }

    [Fact]
    public void DelayedCallsWaitWhileTimeIsFrozen()
    {
        Launch(3);
        // Frozen after 0.3 s, a further 10 s must leave the intro text and the mount pending. Once
        // resumed, 5 s lets the intro text go.
        Do("click GameControllerScript pauseGame", "wait 0.3", "wait 10");
        Assert.True(Exists("IntroText"));
        Assert.False(The<Rider3rdPerson>().Mounted);
        Do("click GameControllerScript pauseElements 2", "wait 5");
        Assert.False(Exists("IntroText"));
    }
}
