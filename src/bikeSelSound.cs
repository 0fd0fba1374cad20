/*
 * Keeps one static reference to itself, set in Start and null before then, and plays three clips
 * through the attached AudioSource. Each call swaps the clip and restarts playback, cutting off
 * any sound still playing.
 */
using UnityEngine;

public class bikeSelSound : MonoBehaviour {

    public AudioClip nextBikeSound;
    public AudioClip nextLevelSound;
    public AudioClip titleFadeOff;
    public static bikeSelSound mee;

	// Use this for initialization
	void Start ()
    {
        mee = this;
	}

    public void playBikeSound()
    {
        audio.clip = nextBikeSound;
        audio.Play();
    }

    public void playLevelSound()
    {
        audio.clip = nextLevelSound;
        audio.Play();
    }

    public void playTitleFadeOffSound()
    {
        audio.clip = titleFadeOff;
        audio.Play();
    }
	// Update is called once per frame
	void Update () {
	
	}
}
