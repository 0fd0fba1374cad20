/*
 * Shows a save-point banner and sets flags when this object's trigger meets objects named
 * "circle", "SavePoint1" or "SavePoint2". Start sizes the banner and hides it. Each save point
 * shows the banner once, guarded by static flags on camer, and savePWait later hides it again. A
 * "circle" hit holds iscirclepoint true for three seconds.
 */
using UnityEngine;
using System.Collections;

public class camTrigger : MonoBehaviour
{
    GameObject savePoint;
    GUITexture savePointText;
    public static bool iscirclepoint = false;

    void Start()
    {
        savePoint = GameObject.Find("savePointText");
        savePointText = savePoint.guiTexture;
        // Both sides come from Screen.width, so the banner keeps a fixed ratio of about 2.3:1 on
        // any screen.
        savePointText.pixelInset = new Rect(0, 0, Screen.width / 3.5f, Screen.width / 8);

        iTween.FadeTo(savePoint, iTween.Hash("alpha", 0, "time", 0.1, "delay", 0, "easetype", "easeOutQuint"));
        // A zero-second MoveTo snaps the banner to y 0 while the 0.1 s fade hides it, so each save
        // point can slide it up to 0.1 from there.
        iTween.MoveTo(savePointText.gameObject, iTween.Hash("y", 0f, "time", 0, "delay", 0, "easetype", "easeOutQuint"));

    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "circle")
        {
            // Overlapping entries start separate coroutines. The first to finish resets the flag,
            // so a second entry within 3 s does not extend it.
            StartCoroutine(wait(3.0f));
        }
        if (col.gameObject.name == "SavePoint1")
        {
            // The flag is set inside this block, so the banner shows once per save point even if
            // the trigger is entered again.
            if (!camer.savePoint1)
            {
                Debug.Log("savepoint1");
                CameraAnimScript.playCameraAnim = true;
                CameraAnimScript.cameraAnimCompleted = true;
                camer.savePoint1 = true;

                iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
                iTween.MoveTo(savePointText.gameObject, iTween.Hash("y", 0.1f, "time", 1, "delay", 1.0f, "easetype", "easeOutQuint"));

                // Timeline from entry: the fade-in and rise run from 1 to 2 s. savePWait starts
                // its fade-out tweens at 2 s with a 1 s delay, so the banner disappears between 3
                // and 4.5 s.
                StartCoroutine(savePWait());
            }
        }
        if (col.gameObject.name == "SavePoint2")
        {
            if (!camer.savePoint2)
            {
                Debug.Log("savepoint2");
                camer.savePoint2 = true;
                CameraAnimScript.playCameraAnim = true;
                CameraAnimScript.cameraAnimCompleted = true;
                iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1, "easetype", "easeOutQuint"));
                iTween.MoveTo(savePointText.gameObject, iTween.Hash("y", 0.1f, "time", 1, "delay", 1.0f, "easetype", "easeOutQuint"));

                StartCoroutine(savePWait());
            }
        }
    }
    IEnumerator savePWait()
    {
        yield return new WaitForSeconds(2.0f);

        iTween.FadeTo(savePointText.gameObject, iTween.Hash("alpha", 0, "time", 1.5, "delay", 1, "easetype", "easeOutSine"));
        iTween.MoveTo(savePointText.gameObject, iTween.Hash("y", 0f, "time", 1.5, "delay", 1, "easetype", "easeOutSine"));
    }
    IEnumerator wait(float seconds)
    {
        iscirclepoint = true;
        yield return new WaitForSeconds(seconds);
        iscirclepoint = false;
    }
}
