using UnityEngine;

public class Spear2Skript : MonoBehaviour {

	public int spearDamage;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		// The spear damages only units of another team. It is used up on its first hit or on
		// touching Graund.
		if (col.GetComponent<UnitController>() && col.transform.tag != this.transform.tag)
		{
			
			col.GetComponent<UnitController>().unitHp -= spearDamage;
			Destroy(this.gameObject);
			
				
		}
			
		if (col.transform.tag == "Graund")
		{
			Destroy(this.gameObject);
		}
	}
}
