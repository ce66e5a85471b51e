/*
 * Exercises the main menu scene end to end through the shared test base: Launch starts a scene and
 * Do feeds command strings such as "click Type Method arg", "wait seconds", "key Escape" and
 * "background on". Each test then reads back what the commands left behind: Shown checks an
 * object's visibility, Saved reads a stored integer key, Get reads a member by "Type.member" path,
 * and Engine records quits and drawn textures. Waits are placed on both sides of each timer, so
 * every timed effect is checked just before and just after it should change.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 12: the main menu, build index 0.</summary>
public class MainMenuTests : Play
{
    [Fact]
    public void FirstLaunchAsksForConsentAndALaterLaunchKeepsWhatWasBought()
    {
        Launch();
        Assert.True(Shown("GDPR_Canvas"));
        Assert.False(Shown("MainMenu_canvas"));
        // On a first launch only Horse0 and LevelLock start at 1; sound, music and cash start at
        // 0.
        Assert.Equal(new[] { 1, 0, 0, 1, 0 }, new[] { "Horse0", "Sound", "Music", "LevelLock", "Cash" }.Select(Saved));
        // The loading canvas is still hidden at 0.9 seconds, shown by then, and gone again by 1.1
        // seconds.
        Do("wait 0.9");
        Assert.True(Shown("loadingScrenCanvas"));
        Do("wait 0.2");
        Assert.False(Shown("loadingScrenCanvas"));
        Do("click MainMenuScript Accept_function");
        Assert.Equal(1, Saved("GDPRConsent"));
        Assert.True(Shown("playScreenCanvas"));
        Assert.False(Shown("GDPR_Canvas"));
        // Declining after accepting sets consent back to 0. The relaunch below still skips the
        // consent canvas, so whether that canvas appears does not depend on the consent value
        // being 1.
        Do("click MainMenuScript Decline_function");
        Assert.Equal(0, Saved("GDPRConsent"));

        // Purchases, the sound switch and a garage step are made here so the relaunch can show
        // that they persist.
        Do("click MainMenuScript RemoveAds", "click MainMenuScript PurchaseHorses", "click MainMenuScript switchSoundStatus",
            "click MainMenuScript carSelectionOptions 2");
        Launch();
        Assert.True(Shown("MainMenu_canvas"));
        Assert.False(Shown("GDPR_Canvas"));
        // A soundStatus of 1 means sound is off, which is why the listener volume is 0.
        Assert.Equal(1, Get<int>("MainMenuScript.soundStatus"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Saved("GDPRConsent"));
        Assert.True(Shown("HorseObj3"));
        Assert.False(Shown("HorseObj0"));
        Assert.False(Shown("RemoveAds_text"));
        Assert.False(Commands.Find("RemoveAds_btn").GetComponent<Image>().enabled);
        Assert.False(Shown("PurchaseCar_text"));
    }

    [Fact]
    public void SoundAndMusicSwitchAndSettingsOpenAndClose()
    {
        Launch();
        Do("click MainMenuScript switchSoundStatus");
        // Each switch flips the stored value between 0 and 1, and 1 means off: sound off mutes the
        // listener and shows the soundOnOff1 icon.
        Assert.Equal(1, Saved("Sound"));
        Assert.True(Shown("soundOnOff1"));
        Assert.False(Shown("soundOnOff0"));
        Assert.Equal(0, AudioListener.volume);
        Do("click MainMenuScript switchSoundStatus");
        Assert.Equal(0, Saved("Sound"));
        Assert.True(Shown("soundOnOff0"));
        Assert.Equal(1, AudioListener.volume);

        AudioSource music = Get<AudioSource>("MainMenuScript.musicSource");
        Assert.True(music.isPlaying);
        // The music switch stops and restarts the menu source. On restart the source plays the
        // bgMusic clip.
        Do("click MainMenuScript switchMusicStatus");
        Assert.Equal(1, Saved("Music"));
        Assert.True(Shown("musicOnOff1"));
        Assert.False(music.isPlaying);
        Assert.Equal(0, AudioListener.volume);
        Do("click MainMenuScript switchMusicStatus");
        Assert.Equal(0, Saved("Music"));
        Assert.True(music.isPlaying);
        Assert.Same(Get<AudioClip>("MainMenuScript.bgMusic"), music.clip);

        Do("click MainMenuScript playScreenOptions 2");
        Assert.True(Shown("settingsScreenCanvas"));
        Assert.False(Shown("playScreenCanvas"));
        // Options 10 and 2 are a matching pair: 10 closes settings and returns to the play screen,
        // as the settings back button also does.
        Do("click MainMenuScript playScreenOptions 10");
        Assert.False(Shown("settingsScreenCanvas"));
        Assert.True(Shown("playScreenCanvas"));
        Do("click MainMenuScript playScreenOptions 2", "click MainMenuScript settingsBackButton");
        Assert.False(Shown("settingsScreenCanvas"));
        Assert.True(Shown("playScreenCanvas"));
    }

    [Fact]
    public void PlayScreenOpensLinksAndEscapeStepsBackThenQuits()
    {
        Launch();
        string opened = Output("click MainMenuScript playScreenOptions 0", "click MainMenuScript playScreenOptions 1",
            "click MainMenuScript playScreenOptions 3", "click MainMenuScript playScreenOptions 8");
        // Options 0, 1, 3 and 8 each write exactly one "open url: " line, so four clicks give a
        // count of four.
        Assert.Equal(4, opened.Split('\n').Count(l => l.StartsWith("open url: ")));
        Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.unicorn.simulator", opened);
        Assert.Contains("open url: developerAccountID", opened);

        Do("click MainMenuScript playScreenOptions 9");
        Assert.True(Shown("HorseSelectionCanvas"));
        // Option 9 opens horse selection and also switches off the menu animator.
        Assert.False(Get<Animator>("MainMenuScript.Anim").enabled);

        // The short wait gives a frame for the Escape key to be handled before the canvases are
        // checked.
        Do("click MainMenuScript playScreenOptions 2", "key Escape", "wait 0.02");
        Assert.False(Shown("settingsScreenCanvas"));
        Assert.True(Shown("playScreenCanvas"));
        Do("click MainMenuScript playScreenOptions 4", "key Escape", "wait 0.02");
        Assert.False(Shown("levelScreenCanvas"));
        // Escape from the level screen steps back without quitting. Only a further Escape, from
        // the play screen, sets Engine.Quit.
        Assert.False(Engine.Quit);
        Do("key Escape", "wait 0.02");
        Assert.True(Engine.Quit);

        // A fresh launch clears the quit flag, so option 7 can be shown to quit on its own.
        Launch();
        Do("click MainMenuScript playScreenOptions 7");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void LevelSelectionOpensTheUnlockedLevelsAndStoresThePick()
    {
        Launch();
        // With LevelLock at 3, the lock on level slot 2 is hidden and the lock on slot 3 stays
        // shown.
        Save("LevelLock", 3);
        Do("click MainMenuScript playScreenOptions 4");
        Assert.True(Shown("levelScreenCanvas"));
        Assert.False(Shown("LevelLocks2"));
        Assert.True(Shown("LevelLocks3"));

        // Pressing play with no level picked shows info_text1, which is still up at 1.4 seconds
        // and gone by 1.6.
        Do("click MainMenuScript levelScreenOption 0", "wait 1.4");
        Assert.True(Shown("info_text1"));
        Do("wait 0.2");
        Assert.False(Shown("info_text1"));

        Do("click MainMenuScript selectLevel 19");
        Assert.True(Shown("selectedTextures19"));
        Assert.True(Shown("ModeTextures19"));
        Do("click MainMenuScript levelScreenOption 0");
        // The stored level is one above the picked index: selecting 19 stores 20.
        Assert.Equal(20, Saved("LoadLevel"));
        Assert.True(Shown("Horse_Canvas"));
        Assert.False(Shown("levelScreenCanvas"));
        Assert.True(Get<Animator>("MainMenuScript.Anim").GetBool("MoveTowards"));

        Do("click MainMenuScript levelScreenOption 1");
        Assert.True(Shown("HorseSelectionCanvas"));
        Assert.False(Shown("Horse_Canvas"));
        Do("click MainMenuScript levelScreenOption 7");
        Assert.True(Shown("playScreenCanvas"));
        // Going back with option 7 returns the mode and selection textures to slot 0.
        Assert.True(Shown("ModeTextures0"));
        Assert.False(Shown("selectedTextures19"));

        // Enabling and then disabling play blocks option 0, which again only shows the info text.
        Do("click MainMenuScript PlayEnable_Function", "click MainMenuScript PlayDisable_Function", "click MainMenuScript levelScreenOption 0");
        Assert.True(Shown("info_text1"));
        // LoadLevel is reset to 0 first, so the 20 read below can only come from the play press
        // that follows.
        Save("LoadLevel", 0);
        Do("click MainMenuScript PlayEnable_Function", "click MainMenuScript levelScreenOption 0");
        Assert.Equal(20, Saved("LoadLevel"));
    }

    [Fact]
    public void HorseAndModePanelsOpenForThePickedHorse()
    {
        Launch();
        // Choosing a mode before any horse shows info_text for about two seconds: still up at 1.9
        // and gone by 2.1.
        Do("click MainMenuScript ModeSelectionFunction 0", "wait 1.9");
        Assert.True(Shown("info_text"));
        Do("wait 0.2");
        Assert.False(Shown("info_text"));

        Do("click MainMenuScript SelectHorse_Function 0");
        Assert.True(Shown("HorseSelect_Textures0"));
        Assert.True(Shown("HorseDes_Txt0"));
        Do("click MainMenuScript ModeSelectionFunction 0");
        Assert.True(Shown("Horse_Canvas"));
        Assert.True(Shown("vehicles0"));

        // Owning BigHorse makes horse 1 open BigHorse_Canvas instead of the plain Horse_Canvas.
        // That canvas's play button appears only after about one second.
        Save("BigHorse", 1);
        Do("click MainMenuScript SelectHorse_Function 1", "click MainMenuScript ModeSelectionFunction 0");
        Assert.True(Shown("BigHorse_Canvas"));
        Assert.True(Shown("HorseObj3"));
        Assert.False(Shown("PlayButton_BigHorse"));
        Do("wait 1.1");
        Assert.True(Shown("PlayButton_BigHorse"));

        // Modes 7, 6 and 8 move from the big-horse panel to the cart, back again, and to horse
        // selection. Mode 7 stores horse 1 as the selected horse.
        Do("click MainMenuScript ModeSelectionFunction 7");
        Assert.Equal(1, Saved("SelectedHorse"));
        Assert.True(Shown("Cart_Canvas"));
        Do("click MainMenuScript ModeSelectionFunction 6");
        Assert.True(Shown("BigHorse_Canvas"));
        Do("click MainMenuScript ModeSelectionFunction 8");
        Assert.True(Shown("HorseSelectionCanvas"));

        Do("click MainMenuScript BackFunction_Garage");
        // The garage back button switches currentState to Cart_Selection and shows the cart
        // canvas.
        Assert.Equal(MainMenuScript.MainMenuState.Cart_Selection, Get<MainMenuScript.MainMenuState>("MainMenuScript.currentState"));
        Assert.True(Shown("Cart_Canvas"));
    }

    [Fact]
    public void GarageStepsRoundTheFiveHorses()
    {
        Launch();
        // Option 2 steps backwards and wraps round: from counter 0 it lands on 4, the last of the
        // five horses. The counter is stored as CounterValue.
        Do("click MainMenuScript carSelectionOptions 2");
        Assert.Equal(4, Get<int>("MainMenuScript.vehicleCounter"));
        Assert.Equal(new[] { 1, 4 }, new[] { Saved("SelectedHorse"), Saved("CounterValue") });
        Assert.True(Shown("vehicles4"));
        Assert.False(Shown("vehicles0"));
        // Horse 4 is not owned, so its buy and purchase buttons show.
        Assert.True(Shown("PurchaseCar_btn"));
        Assert.True(Shown("buyButton"));

        // Option 3 steps forwards and wraps from 4 back to 0. Horse 0 is owned from the start, so
        // the play button replaces the buy button.
        Do("click MainMenuScript carSelectionOptions 3");
        Assert.Equal(0, Get<int>("MainMenuScript.vehicleCounter"));
        Assert.Equal(0, Saved("SelectedHorse"));
        Assert.Equal("Horsetextures0", Get<Material>("MainMenuScript.HorseMat").mainTexture.name);
        Assert.False(Shown("PurchaseCar_btn"));
        Assert.True(Shown("PlayButton"));
        Assert.False(Shown("buyButton"));
        Assert.Equal("Brown Horse", Get<Text>("MainMenuScript.vehicleNameText").text);

        // Two more forward steps reach horse 2. The horn material follows the same index as the
        // horse material.
        Do("click MainMenuScript carSelectionOptions 3", "click MainMenuScript carSelectionOptions 3");
        Assert.Equal("Horsetextures2", Get<Material>("MainMenuScript.HorseMat").mainTexture.name);
        Assert.Equal("HornTextures2", Get<Material>("MainMenuScript.HornMat").mainTexture.name);
        Assert.Equal(2, Saved("CounterValue"));
        Do("click MainMenuScript carSelectionOptions 2");
        Assert.Equal("Horsetextures1", Get<Material>("MainMenuScript.HorseMat").mainTexture.name);
        Assert.True(Shown("vehicles1"));
        Assert.False(Shown("vehicles2"));

        Do("click MainMenuScript carSelectionOptions 0");
        Assert.True(Shown("levelScreenCanvas"));
    }

    [Fact]
    public void BuyingAHorseTakesItsPriceOrSaysThereIsTooLittleCash()
    {
        Launch();
        Save("Cash", 600);
        // Starting from 600, one forward step and a purchase of horse 1 leave 100, so that horse
        // costs 500.
        Do("click MainMenuScript carSelectionOptions 3", "click MainMenuScript BuyHorses");
        Assert.Equal(1, Saved("Horse1"));
        Assert.Equal(100, Saved("Cash"));
        Assert.True(Shown("PlayButton"));

        // Horse 2 cannot be bought with the remaining 100. Cash and ownership stay as they were,
        // and a warning is shown for about two seconds.
        Do("click MainMenuScript carSelectionOptions 3", "click MainMenuScript BuyHorses");
        Assert.Equal(0, Saved("Horse2"));
        Assert.Equal(100, Saved("Cash"));
        Assert.True(Shown("LessStar_Texts2"));
        Do("wait 1.9");
        Assert.True(Shown("LessStar_Texts2"));
        Do("wait 0.2");
        Assert.False(Shown("LessStar_Texts2"));
    }

    [Fact]
    public void StorePurchasesStoreTheirKeysAndHideTheirOffers()
    {
        Launch();
        Do("click MainMenuScript PurchaseHorses");
        // The horse bundle sets ownership keys for Horse0 to Horse4 and marks the bundle
        // purchased. The vehicle bundle below sets Vehicle0 to Vehicle15.
        Assert.All(Enumerable.Range(0, 5), i => Assert.Equal(1, Saved("Horse" + i)));
        Assert.Equal(1, Saved("Purchased"));
        Assert.False(Commands.Find("PurchaseCar_btn").GetComponent<Image>().enabled);
        Assert.False(Shown("PurchaseCar_text"));

        Do("click MainMenuScript Purchase_Buses");
        Assert.All(Enumerable.Range(0, 16), i => Assert.Equal(1, Saved("Vehicle" + i)));

        Do("click MainMenuScript RemoveAds");
        Assert.Equal(1, Saved("AdsRemoved"));
        // The remove-ads button is kept in the scene with its image switched off, while its label
        // is hidden.
        Assert.False(Commands.Find("RemoveAds_btn").GetComponent<Image>().enabled);
        Assert.False(Shown("RemoveAds_text"));

        Assert.True(Shown("BuyButton_BigHorse"));
        Do("click MainMenuScript Purchase_BigHorse");
        Assert.Equal(1, Saved("BigHorse"));
        Assert.True(Shown("PlayButton_BigHorse"));
        Assert.False(Shown("BuyButton_BigHorse"));
        Assert.True(Shown("BigHorse_Purchased"));
    }

    [Fact]
    public void ColoursSetTheTexturesForZeroToThreeOnly()
    {
        Launch();
        // The valid picks 2 and 3 are applied first. The out-of-range 4 and -1 that follow leave
        // both textures as they were.
        Do("click MainMenuScript Color_Changing 2", "click MainMenuScript CartColor_Changing 3");
        Do("click MainMenuScript Color_Changing 4", "click MainMenuScript CartColor_Changing -1");
        Assert.Equal("Horsetextures2", Get<Material>("MainMenuScript.HorseMat").mainTexture.name);
        Assert.Equal("Carttextures3", Get<Material>("MainMenuScript.CartMat").mainTexture.name);
    }

    [Fact]
    public void TheChosenLevelLoadsBehindTheLoadingBar()
    {
        Launch();
        // Level 4 is picked and then played from the cart screen. This mutes audio and swaps the
        // cart canvas for the loading canvas.
        Do("click MainMenuScript selectLevel 4", "click MainMenuScript levelScreenOption 0", "click MainMenuScript carSelectionOptions 1");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("loadingScrenCanvas"));
        Assert.False(Shown("Cart_Canvas"));
        Do("wait 0.02");
        // One frame later the loading screen draws a black backdrop, the truck and a blue bar, in
        // that order.
        Assert.Equal(new[] { "blackBG", "truck", "blueBG" }, Engine.Drawn.Select(d => d.texture.name));
        // On a 1920-wide screen the bar is 1% wide, 19.2 pixels, and the truck sits at the bar's
        // right end.
        Assert.Equal(1920 * 0.01f, Engine.Drawn[2].rect.width, 3);
        Assert.Equal(Engine.Drawn[2].rect.width, Engine.Drawn[1].rect.x);
        // Picking index 4 loads scene 5, so the game controller exists and the main menu is gone.
        Assert.Equal(5, Application.loadedLevel);
        Assert.True(Exists("GameController"));
        Assert.False(Exists("MainMenu"));
    }

    [Fact]
    public void MenuHorseStopsWalkingAfterItIsEnabled()
    {
        Launch();
        Animator horse = Get<Animator>("HorseMove_menu.HorseAnimator");
        // StopWalk is still false at 1.3 seconds and set by 1.5.
        Do("wait 1.3");
        Assert.False(horse.GetBool("StopWalk"));
        Do("wait 0.2");
        Assert.True(horse.GetBool("StopWalk"));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(3)]
    public void GoingToTheBackgroundFreezesTime(int scene)
    {
        // Scene 0 is the menu and 3 is another scene. In both, going to the background sets
        // timeScale to 0 and returning sets it to 1.
        Launch(scene);
        Do("background on");
        Assert.Equal(0, Time.timeScale);
        Do("background off");
        Assert.Equal(1, Time.timeScale);
    }
}
