using UnityEngine;

/// <summary>
/// Plays the named sounds: effects at SettingWindows.volume, music looping at SettingWindows.Mvolume.
/// The first one lives on across scenes, so the music keeps playing; a later copy removes itself.
/// </summary>
public class AudioManager : MonoBehaviour {

	public static AudioManager instance ;

	// Each clip is named after its sound: BColl, CubeBlast, WhiteBallSelect, ButtonPress,
	// RundomColl, StarSelect, ShooteBall, BG.
	public AudioClip[] sounds ;

	AudioSource[] sources ;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject) ;
			return ;
		}
		instance = this ;
		DontDestroyOnLoad (gameObject) ;
		sources = new AudioSource[sounds.Length] ;
		for (int i = 0; i < sounds.Length; i++) {
			sources[i] = gameObject.AddComponent<AudioSource> () ;
			sources[i].clip = sounds[i] ;
		}
	}

	AudioSource Source (string name) {
		return System.Array.Find (sources, s => s.clip.name == name) ;
	}

	public void Play (string name) {
		AudioSource source = Source (name) ;
		source.volume = SettingWindows.volume ;
		source.Play () ;
	}

	public void MPlay (string name) {
		AudioSource source = Source (name) ;
		source.loop = true ;
		source.volume = SettingWindows.Mvolume ;
		source.Play () ;
	}

	public void MStop (string name) {
		Source (name).Stop () ;
	}
}
