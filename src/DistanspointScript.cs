/*
 * A debug probe that logs the distance to whatever the 10-unit forward ray hits on the Distans
 * layer.
 */
using UnityEngine;

public class DistanspointScript : MonoBehaviour {
	private int Layer = 10;

	void Start () 
	{
		Layer = LayerMask.GetMask ("Distans");
	}
	
	void Update ()
	{
		Debug.DrawRay (transform.position, transform.right * 10);
		RaycastHit2D hit = Physics2D.Raycast (transform.position, transform.right, 10, Layer);
		if (hit.collider != null)
		{
			Debug.Log (Vector2.Distance (transform.position, hit.transform.position));
		}
	}
}
