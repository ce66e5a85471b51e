using UnityEngine;

/// <summary>
/// The level's time left in seconds. GameControllerScript awards stars and cash from it at level
/// clear.
/// </summary>
public class TimerScript : MonoBehaviour
{
    public float presentLevelTimer;

    // Update is called once per frame
    void Update()
    {
        // Counts with game time, so it stands still while timeScale is 0.
        presentLevelTimer -= Time.deltaTime;
        if (presentLevelTimer < 0)
        {
            presentLevelTimer = 0;
        }
    }
}
