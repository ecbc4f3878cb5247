/*
 * When a ball-tagged collider enters, adds one to the saved star count, spawns an effect removed
 * after 2 seconds, and destroys this star.
 */
using UnityEngine;

public class Star : MonoBehaviour {


	public GameObject StarDis ;

	void OnTriggerEnter2D (Collider2D collision) {
	
		if(collision.tag == "Ball" || collision.tag == "Ball2" || collision.tag == "BB")
		{
			// With nothing saved the count starts at 30, so the first pickup stores 31.
			int Star = PlayerPrefs.GetInt ("star" , 30);
			Star++ ;
			PlayerPrefs.SetInt ("star" , Star) ;

			GameObject starEffect = Instantiate (StarDis);
			starEffect.transform.position = gameObject.transform.position ;

			Destroy (this.gameObject) ;
			Destroy (starEffect  , 2);


			AudioManager.instance.Play ("StarSelect");
		}
	}
}
