/*
 * Sound and music toggles. Start restores state from the PlayerPrefs keys SV and MV, where the
 * default 1 means on. Each button flips the state, swaps the sprite, saves 1 or 0 and starts or
 * stops BG.
 */
using UnityEngine;

public class SettingWindows : MonoBehaviour {

	public UnityEngine.UI.Button M_btn ;
	public UnityEngine.UI.Button S_btn ;
	public Sprite M_on ;
	public Sprite M_off ;
	public Sprite S_on ;
	public Sprite S_off ;
	/// <summary>
	/// The flags are inverted: true means the channel is off.
	/// </summary>
	public static bool flag_s ;
	public static bool flag_m ;

	/// <summary>
	/// Public statics hold 1 or 0, so other classes can read the current volumes without a
	/// reference.
	/// </summary>
	public static float volume ;
	public static float Mvolume ;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt ("SV" , 1) == 1) {
			flag_s = false;
			S_btn.image.sprite = S_on;
			volume = 1;
		} else {
			S_btn.image.sprite = S_off;
			flag_s = true;
			volume = 0f ;
		}


		if (PlayerPrefs.GetInt ("MV" , 1) == 1) {
			Mvolume = 1 ;
			// FindObjectOfType returns null when no AudioManager exists in the scene.
			FindObjectOfType<AudioManager>().MPlay ("BG");
			M_btn.image.sprite = M_on;
			flag_m = false;

		} else {
			M_btn.image.sprite = M_off;
			flag_m = true;
			Mvolume = 0f ;
			FindObjectOfType<AudioManager>().MStop ("BG");
		}

	}


	public void sound_Btn () {

		AudioManager.instance.Play ("ButtonPress");

		if (flag_s == true) {
			volume = 1f ;
			S_btn.image.sprite = S_on ;
			flag_s = false ;
			PlayerPrefs.SetInt ("SV" , 1);

		} else {
			volume = 0f ;
			S_btn.image.sprite = S_off ;
			flag_s = true ;
			PlayerPrefs.SetInt ("SV" , 0);
		}
	}

	public void music_Btn () {

		AudioManager.instance.Play ("ButtonPress");

		if (flag_m == true) {
			Mvolume = 1f ;
			FindObjectOfType<AudioManager>().MPlay ("BG");
			M_btn.image.sprite = M_on ;
			flag_m = false ;
			PlayerPrefs.SetInt ("MV" , 1);

		} else {
			Mvolume = 0f ;
			FindObjectOfType<AudioManager>().MStop ("BG");
			M_btn.image.sprite = M_off ;
			flag_m = true ;
			PlayerPrefs.SetInt ("MV" , 0);


		}
	}


}
