using UnityEngine;

public class selectedBikeData : MonoBehaviour
{
    /// <summary>
    /// Set when the player replays from the victory screen.
    /// </summary>
    public static bool cameFromLevelCompeter = false;
}
