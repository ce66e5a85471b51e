// Stand-ins for the store assets and the ad service the scripts call (not the assets themselves):
// the horse controller and rider, the cutscene player, the tween library's namespace, and the ad
// manager, which shows no ad.
using System.Collections.Generic;
using UnityEngine;

namespace MalbersAnimations
{
    /// <summary>The horse's controller: its speeds.</summary>
    public class Animal : MonoBehaviour
    {
        public float groundSpeed;
        public float movementS2;
        public float movementS3;
    }
}

namespace MalbersAnimations.HAP
{
    /// <summary>The rider.</summary>
    public class Rider3rdPerson : MonoBehaviour
    {
        public bool Mounted { get; private set; }
        public void MountAnimal() => Mounted = true;
    }
}

namespace CinemaDirector
{
    /// <summary>A cutscene: it only records that it plays.</summary>
    public class Cutscene : MonoBehaviour
    {
        public bool Playing { get; private set; }
        public void Play() => Playing = true;
    }
}

namespace DG.Tweening
{
    // Imported by four scripts, which use nothing from it.
    internal static class Unused { }
}

/// <summary>The ad service: it shows no ad, but writes and counts each one the game asks for.</summary>
public class AdsManager : MonoBehaviour
{
    public readonly List<string> Asked = new List<string>();

    public void callLevelClearAd() => Ask("level clear");
    public void callPauseAd() => Ask("pause");
    public void callGameOverAd() => Ask("game over");

    void Ask(string ad)
    {
        Asked.Add(ad);
        print("ad asked for: " + ad);
    }
}
