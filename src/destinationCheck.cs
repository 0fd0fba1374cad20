/*
 * Ends a level when either wheel enters this trigger. After one second it raises the unlocked
 * count and loads LevelComplete, or loads gameWin after level 15; in both cases it records camer's
 * remaining seconds.
 */
using UnityEngine;
using System.Collections;

public class destinationCheck : MonoBehaviour
{
    public static string levelName;
    public static int levelNumber;
    public static int totalSeconds;
    public static int levelsUnlocked = 1;

    void Start()
    {
        levelName = Application.loadedLevelName;
        // The scene name from index 10 onward must be digits, or int.Parse throws.
        levelNumber = int.Parse(levelName.Substring(10));
    }

    void OnTriggerEnter(Collider cols)
    {
        if (cols.gameObject.name == "front wheel" || cols.gameObject.name == "rear wheel")
        {
            StartCoroutine(lCompleteWait());
        }
        print(cols.gameObject.name + "hitObj name");
    }
    IEnumerator lCompleteWait()
    {
        yield return new WaitForSeconds(1.0f);
        if (levelNumber != 15)
        {
            // Max keeps a higher unlock: finishing level 3 with 5 unlocked leaves 5.
            levelsUnlocked = System.Math.Max(levelsUnlocked, levelNumber + 1);
            Application.LoadLevel("LevelComplete");
            totalSeconds = camer.roundedRestSeconds;
        }
        else
        {
            Application.LoadLevel("gameWin");
            totalSeconds = camer.roundedRestSeconds;
        }
    }
}
