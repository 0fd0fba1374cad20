using UnityEngine;

/// <summary>
/// The level camera's script: the save points reached and the seconds played in this level.
/// </summary>
public class camer : MonoBehaviour
{
    public static bool savePoint1;
    public static bool savePoint2;
    public static int roundedRestSeconds;
    public static int currentlevel;
    private float restSeconds;

    void Start()
    {
        savePoint1 = false;
        savePoint2 = false;
    }

    void Update()
    {
        currentlevel = destinationCheck.levelNumber;
        restSeconds += Time.deltaTime;
        roundedRestSeconds = Mathf.RoundToInt(restSeconds);
    }
}
