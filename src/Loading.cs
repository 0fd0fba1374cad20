using UnityEngine;

/// <summary>
/// The script of the loading scene: loads the level that was asked for.
/// </summary>
public class Loading : MonoBehaviour
{
    public static string levelName;

    void Start()
    {
        Application.LoadLevel(levelName);
    }
}
