/*
 * Rotates by y and z degrees every frame, so spin speed follows frame rate.
 */
using UnityEngine;

public class carRevolveAnim : MonoBehaviour
{
    public float z;
    public float y;
    void Start()
    {

    }
    void Update()
    {
        transform.Rotate(new Vector3(0.0f, y, z));
    }
}
