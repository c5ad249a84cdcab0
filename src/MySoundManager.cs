using UnityEngine;

[RequireComponent(typeof(AudioSource))]

/// <summary>
/// Plays the game's sounds as one-shots on its AudioSource, so the start screen's sound switch
/// (the AudioSource volume) mutes them all.
/// </summary>
public class MySoundManager : MonoBehaviour {
	
	public AudioClip Click;
	public AudioClip StartClick;
	public AudioClip LetterAdd;
	public AudioClip LetterRemove;
	public AudioClip WrongAnswer;
	public AudioClip ShowLetterHint;
	public AudioClip RemoveLetterHint;
	
	public void PlaySoundClick()
	{
		audio.PlayOneShot(Click);
	}
	
	public void PlaySoundStartClick()
	{
		audio.PlayOneShot(StartClick);
	}
	
	public void PlaySoundLetterAdd()
	{
		audio.PlayOneShot(LetterAdd);
	}
	
	public void PlaySoundLetterRemove()
	{
		audio.PlayOneShot(LetterRemove);
	}
	
	public void PlaySoundWrongAnswer()
	{
		audio.PlayOneShot(WrongAnswer);
	}
	
	public void PlaySoundShowLetterHint()
	{
		audio.PlayOneShot(ShowLetterHint);
	}
	
	public void PlaySoundRemoveLetterHint()
	{
		audio.PlayOneShot(RemoveLetterHint);
	}
}
