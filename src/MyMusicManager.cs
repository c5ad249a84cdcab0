/*
 * Plays one of three clips chosen at random and picks another whenever the current one ends, until
 * StopMusic is called.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]

public class MyMusicManager : MonoBehaviour {
	
	public AudioClip Music1;
	public AudioClip Music2;
	public AudioClip Music3;
	
	
	private bool musicStop = true;

	void Start()
	{
		PlayMusic ();
	}

	public void PlayMusic()
	{
		musicStop = false;
		
		// Integer Random.Range excludes the maximum, so the result is 0, 1 or 2.
		int random = Random.Range(0, 3); 
		if (random == 0)
			audio.clip = Music1;
		else if (random == 1)
			audio.clip = Music2;
		else
			audio.clip = Music3;
		
		audio.Play();
	}
	
	void Update () {
		if (musicStop)
			return;
		
		// When a track ends, a new one is picked, which may repeat the same clip.
		if (!audio.isPlaying) {
			PlayMusic();
		}
	}

	public void StopMusic()
	{
		audio.Stop();
		musicStop = true;
	}
}
