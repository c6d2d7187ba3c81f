/*
 * Moves an arrow toward Dest at speed units a second; on reaching it, takes damage off its unitHp,
 * then destroys itself, as it does when Dest is gone.
 */
using UnityEngine;

public class ArrowSkript : MonoBehaviour {

	public GameObject Dest;
	public int damage;
	public float speed;

	// Update is called once per frame
	void Update () 
	{
		if (Dest == null) {
			Destroy (gameObject);
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, Dest.transform.position, speed * Time.deltaTime);
		if (Vector2.Distance (transform.position, Dest.transform.position) < 0.01f) {
			Dest.GetComponent<UnitController> ().unitHp -= damage;
			Destroy (gameObject);
		}
	}
}
