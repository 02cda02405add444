using UnityEngine;

/// <summary>
/// Plays the game's sounds on its AudioSources: the looping music, the button click and the level
/// fail or complete sound. Scripts reach it through _instance, checking it for null first.
/// </summary>
public class SoundManager_Script : MonoBehaviour {

	public static SoundManager_Script _instance;

	public AudioClip gpSound;
	public AudioClip levelFail;
	public AudioClip levelComplete;

	public AudioSource musicSource;
	public AudioSource clickSource;
	public AudioSource levelEndSource;

	void Awake () {
		_instance = this;
	}

	public void playMusic_Sound (AudioClip clip) {
		musicSource.clip = clip;
		musicSource.Play ();
	}

	public void buttonClickSound () {
		clickSource.Play ();
	}

	public void gp_Sound_Stop () {
		musicSource.Pause ();
	}

	public void gp_Sound_Resume () {
		musicSource.UnPause ();
	}

	public void levelFail_Or_CompleteSound (AudioClip clip) {
		levelEndSource.clip = clip;
		levelEndSource.Play ();
	}

	public void Stop_levelFail_Or_CompleteSound () {
		levelEndSource.Stop ();
	}
}
