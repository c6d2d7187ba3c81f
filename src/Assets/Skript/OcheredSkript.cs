/*
 * Trigger zone that holds any unit with a UnitController in place while it is inside. It clears
 * both motion flags on entry and sets them back on exit.
 */
using UnityEngine;

public class OcheredSkript : MonoBehaviour {



	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.GetComponent<UnitController> () != null) 
		{
			UnitController uc = col.GetComponent<UnitController>();
			uc.motion = false;
			uc.motion2 = false;
			Debug.Log ("Enter");
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if (col.GetComponent<UnitController> () != null) 
		{
			UnitController uc = col.GetComponent<UnitController> ();
			
			uc.motion = true;
			uc.motion2 = true;
			Debug.Log ("Enter");
		}
	}
}
