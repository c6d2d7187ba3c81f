/*
 * Moves a cloud right in its own frame at OblakoSpeed units per second and destroys it when it
 * touches an object tagged sky.
 */
using UnityEngine;

public class OblakoSkript : MonoBehaviour {

	public float OblakoSpeed;

	void Update () {

		transform.Translate(Vector3.right * OblakoSpeed * Time.deltaTime);
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		Debug.Log ("sky");
		if (col.transform.tag == "sky") 
		{
			Debug.Log ("sky");
			Destroy (this.gameObject);
		}
	}
}
