/*
 * On submit, a slider value above 3 opens the store listing. A lower value plays ExitWindowOff.
 */
using UnityEngine;

public class RateingDiloag : MonoBehaviour {

	public UnityEngine.UI.Slider slider ;

	public void SubmitBtn () {

		if (slider.value > 3) {
			Application.OpenURL ("market://details?id="+"com.ballbricksbreaker.ballgame");		
		} else {

			Animator anim = GetComponent<Animator> () ;
			anim.Play ("ExitWindowOff");

		}
	}

	public void CloseWindow () {
		Animator anim = this.gameObject.GetComponent<Animator> () ;
		anim.Play ("ExitWindowOff");
	}

	public void DeActive () {
		this.gameObject.SetActive (false);
	}

	public void ExitBtn () {
		// Application.Quit has no effect inside the editor.
		Application.Quit () ;
	}
}
