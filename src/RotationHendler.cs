/*
 * Turns the object toward the pointer around the z axis, clamped at two fixed limit rotations.
 */
using UnityEngine;

public class RotationHendler : MonoBehaviour {

	public float speed ;


	// Update is called once per frame
	void Update () {

		Vector2 diff = Camera.main.ScreenToWorldPoint (Input.mousePosition)-transform.position;
		float rotz = Mathf.Atan2 (diff.y , diff.x) * Mathf.Rad2Deg ;
		Quaternion vRotation = Quaternion.AngleAxis (rotz , Vector3.forward) ;

		Quaternion leftLimit = new Quaternion( 0, 0, 1, .10f );
		Quaternion rightLimit = new Quaternion( 0, 0, .10f, 1);


		// AngleAxis gives w = cos(θ/2) and z = sin(θ/2). So w under .10 means an angle beyond
		// about 168°, pointing left, and z under .10 means under about 11°, including any downward
		// aim.
		if (vRotation.w < .10) {
			transform.rotation = leftLimit ;
		} else if (vRotation.z < .10) {
			transform.rotation = rightLimit ;

		} else {
			transform.rotation = Quaternion.Slerp (transform.rotation , vRotation , speed * Time.deltaTime) ; 
		}
	}
}
