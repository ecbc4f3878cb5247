/*
 * Obstacle that relaunches each ball leaving its trigger. It destroys itself when its hit count
 * equals BOLLSCORE or once it has been hit while StopBalFag is false.
 */
using UnityEngine;

public class RoundemShoote : MonoBehaviour {

	public GameObject PosShoote ;


	bool ColFlage ;
	int CollCount ;

	// Update is called once per frame
	void Update () {
	
		if (ColFlage && FootarManege.StopBalFag== false ) {
			Destroy (this.gameObject) ;

		}
	}

	void OnTriggerExit2D (Collider2D collision) {
		if(collision.tag == "Ball" || collision.tag == "Ball2" || collision.tag == "BB")
		{
			AudioManager.instance.Play ("RundomColl");
			ColFlage = true;
			CollCount++;

			Rigidbody2D rb = collision.gameObject.GetComponent<Rigidbody2D> ();
			// Velocity is cleared so the ball's new motion comes only from the 400-scaled push
			// along PosShoote's forward vector.
			rb.velocity = Vector3.zero;

			rb.AddForce (PosShoote.transform.forward * 400) ;

			if (CollCount == FootarManege.BOLLSCORE  || (ColFlage == true  && FootarManege.StopBalFag == false)) {
				Destroy (this.gameObject);
			}
		}
	}


}
