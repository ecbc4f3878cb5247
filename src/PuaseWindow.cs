/*
 * Runs the pause menu. Each navigation button plays a click sound and the close animation, sets
 * Time.timeScale to 1, then after a short Invoke delay hides the window, reloads scene 1 or loads
 * scene 0.
 */
using UnityEngine;
using UnityEngine.UI ;
using System.IO ;

public class PuaseWindow : MonoBehaviour {

	public Button FreeStarBtn ;

	// Update is called once per frame
	void Update () {
	
		FreeStarBtn.interactable = AdsManager.AdsLoded ;
	}

	public void Counti() {
		AudioManager.instance.Play ("ButtonPress");
		Invoke ("CloseW" , 0.35f ) ;
		Animator anim = GetComponent<Animator> ();
		anim.Play ("PuaseWindowClose") ;
		// Invoke runs on scaled time, so a timeScale of 0 would stop CloseW from ever firing.
		Time.timeScale = 1f ;
	
	}

	void CloseW () {
		this.gameObject.SetActive (false);
	}

	public void Replay () {

		if (File.Exists(Application.persistentDataPath + "/savedGames.nik")) {
			// Replay removes the save file before reloading scene 1, as NewGame does in the menu.
			File.Delete (Application.persistentDataPath + "/savedGames.nik");
		}

		AudioManager.instance.Play ("ButtonPress");
		Invoke ("rp" , 0.35f) ;
		Animator anim = GetComponent<Animator> ();
		anim.Play ("PuaseWindowClose") ;
		Time.timeScale = 1f ;
		AdsManager.Instance.ShowFullscreen ();
	}

	void rp () {
		Application.LoadLevel (1) ;
	}

	public void Home () {

		AudioManager.instance.Play ("ButtonPress");
		Invoke ("H" , 0.4f) ;
		Animator anim = GetComponent<Animator> ();
		anim.Play ("PuaseWindowClose") ;
		Time.timeScale = 1f ;
		AdsManager.Instance.ShowFullscreen ();
	}

	void H () {
		Application.LoadLevel (0) ;
	}


	public void Free_Life_btn () {
		Time.timeScale = 1f ;
		// The window hides at once, with no close animation, before the rewarded video is
		// requested.
		gameObject.SetActive (false);
		AdsManager.Instance.ShowVideoAdmob ();
	}


}
