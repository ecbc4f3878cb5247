/*
 * Drives the main menu. Escape toggles an exit window, and the free-star button's interactable
 * state follows AdsManager.AdsLoded each frame. Play runs the closing animations and loads scene 1
 * after a delay.
 */
using UnityEngine;
using UnityEngine.UI ;
using System.IO;

public class ManageMenu : MonoBehaviour {
	

	public GameObject Logo ;
	public GameObject Window ;
	public GameObject GiftStarWindow ;

	public Button FreeStar_btn ;

	public GameObject ExitWindow ;

	Animator LogoAnim ;
	Animator WindowAnim  ;


	/// <summary>
	/// Tracks whether the exit window is shown and flips on each Escape release.
	/// </summary>
	bool flag ;

	// Use this for initialization
	void Start () {
		LogoAnim = Logo.GetComponent<Animator> ();
		WindowAnim = Window.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			flag = !flag ;
 
			if (flag) {
				ExitWindow.SetActive (true);
			} else {
				Animator anim = ExitWindow.GetComponent<Animator> ();
				// The window is not deactivated here; closing is left to the ExitWindowOff
				// animation.
				anim.Play ("ExitWindowOff");

			}
		}

		FreeStar_btn.interactable = AdsManager.AdsLoded ;
	}


	public void PlayBtn_press () {


		AudioManager.instance.Play ("ButtonPress");
		WindowAnim.Play ("PressPlay")  ;
		LogoAnim.Play ("closeLogo") ;

		// The 1.35 s delay lets the PressPlay and closeLogo animations play before the scene
		// switch.
		Invoke ("LoadLevel" , 1.35f) ;
	}

	void LoadLevel () {
		Application.LoadLevel (1) ;
	}

	public void FreeStrar_btn () {
		AdsManager.Instance.ShowVideoAds ();
	}

	public void RateUs_btnPress () {
		Application.OpenURL ("market://details?id="+"com.ballbricksbreaker.ballgame");
	}

	public void NewGame_btnpress () {

		if (File.Exists (Application.persistentDataPath + "/savedGames.nik")) {
			File.Delete (Application.persistentDataPath + "/savedGames.nik") ;
			// The second call finds no save file and loads scene 1.
			NewGame_btnpress () ;
		
		} else {
			Application.LoadLevel (1);
		}
	}
	

	

}
