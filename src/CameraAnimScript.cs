/*
 * Two static flags that start false and are shared through the class.
 */
using UnityEngine;

public class CameraAnimScript : MonoBehaviour
{
    public static bool playCameraAnim = false;
    public static bool cameraAnimCompleted = false;
}
