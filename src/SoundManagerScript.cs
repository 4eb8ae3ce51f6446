using UnityEngine;

/// <summary>
/// Sits on the sound manager prefab: one looping source for the background music and one for the
/// effects, with clips loaded from Resources/Sounds by name.
/// </summary>
public class SoundManagerScript : MonoBehaviour
{
	private AudioSource musicSource;
	private AudioSource sfxSource;

	void Awake ()
	{
		musicSource = gameObject.AddComponent<AudioSource>();
		musicSource.clip = Resources.Load("Sounds/BackgroundMusic", typeof(AudioClip)) as AudioClip;
		musicSource.loop = true;
		sfxSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayBackgroundMusic()
	{
		musicSource.Play();
	}

	public void PlaySFXWithName(string clipName)
	{
		sfxSource.PlayOneShot(Resources.Load("Sounds/" + clipName, typeof(AudioClip)) as AudioClip);
	}

	public void PauseBackgoundSound()
	{
		musicSource.Pause();
	}

	public void ResumeBackgroundSound()
	{
		musicSource.Play();
	}

	public void ChangeBackgroundMusicVolume(float vol)
	{
		musicSource.volume = vol;
	}
}
