using UnityEngine;

// Game speed; lastSpeed is what resuming from pause goes back to.
public static class PlaySpeedChanger
{
    public static float lastSpeed = 1f;

    public static void Set(float rate)
    {
        lastSpeed = rate;
        Time.timeScale = rate;
    }
}
