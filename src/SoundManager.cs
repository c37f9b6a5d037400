/*
 * Holds game audio clips and exposes itself through a static instance set in Start, which callers
 * check for null. Button clicks use their own AudioSource, so they do not cut off hit, death and
 * typewriter sounds. Those three share one source and replace each other, and the typewriter plays
 * at half volume.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;
	public AudioSource soundManagerAudioSource;
	public AudioSource generalButtonAudioSource;
	public AudioClip generalButtonClip;
	public AudioClip typewriter;
	public AudioClip humanHit;
	public AudioClip humanDeath;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	 public void playGenralButtonSound()
	{
		generalButtonAudioSource.clip = generalButtonClip;
		generalButtonAudioSource.Play ();
	}

	public void playHumanHitButtonSound()
	{
		soundManagerAudioSource.volume = 1f;
		soundManagerAudioSource.clip = humanHit;
		soundManagerAudioSource.Play ();
	}

	public void playHumenDeath()
	{
		soundManagerAudioSource.volume =1f;
		soundManagerAudioSource.clip = humanDeath;
		soundManagerAudioSource.Play ();
	}

	public void playTypeWriter()
	{
		soundManagerAudioSource.volume =0.5f;
		soundManagerAudioSource.clip = typewriter;
		soundManagerAudioSource.Play ();
	}
}
