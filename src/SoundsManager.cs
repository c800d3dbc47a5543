using UnityEngine;

/// <summary>
/// Holds the game's sounds and plays the background sound. One instance is kept across scene
/// loads; scenes instantiate its prefab only while there is none.
/// </summary>
public class SoundsManager : MonoBehaviour
{
	public static SoundsManager _soundManager;

	public AudioClip menuSound, flightSelSound, playAreaSound;
	public AudioClip voiceOnStart, completeVoice, failVoice, levelComplete;
	public AudioClip crash, waterCrash;
	public AudioClip flightStartEngineSound, flightEngineLoopSound;

	void OnEnable()
	{
		if (_soundManager == null)
		{
			_soundManager = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	/// <summary>
	/// Plays the clip as the looping background sound.
	/// </summary>
	public void PlaySound(AudioClip clip)
	{
		AudioSource source = GetComponent<AudioSource>();
		source.clip = clip;
		source.loop = true;
		source.Play();
	}
}
