/*
 * Counts trigger exits by objects that share this object's tag. On every second such exit it
 * lowers the home player's numberUnits by one and restarts the count.
 */
using UnityEngine;

public class ProverkaNaVihodSkript : MonoBehaviour {

	private GameObject Home;
	public string home;
	private int i;

	// Use this for initialization
	void Start () {
		Home = GameObject.FindGameObjectWithTag (home);
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if (col.transform.tag == this.transform.tag) 
		{
			i += 1;
			Debug.Log (col.transform.tag + "Exit");
			if (i == 2)
			{

				PlayerSkripts pls = Home.GetComponent<PlayerSkripts>();
				pls.numberUnits -= 1;

				i = 0;
			}
		}
	}
}
