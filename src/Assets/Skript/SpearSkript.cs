/*
 * Gives a unit a single spear throw. Each frame it raycasts ahead in the team direction, and once
 * a unit is found within distansThrow this unit stops, plays the throw animation, releases one
 * spear after zadergka seconds and resumes after timeStop seconds. The spear takes this object's
 * tag and damage, which Spear2Skript uses to hurt only units with a different tag.
 */
using UnityEngine;

public class SpearSkript : MonoBehaviour {

	public GameObject spear;
	public Transform spearPosition;
	public int spearDamage;
	public float Force;

	private UnitController uc;

	public float distansThrow;
	public float timeStop;
	public float zadergka;

	private float t;
	private float _t;

	private bool brosok;
	private bool activThrow = true;

	private bool clearStop = true;
	private bool spearInHand = true;

	// Use this for initialization
	void Start () {
		uc = GetComponent<UnitController>();
	}
	
	// Update is called once per frame
	void Update () {
		if (activThrow == true) 
		{
			RaycastHit2D hit = Physics2D.Raycast (transform.position, Vector2.right * uc.teamRotate, distansThrow, uc.Layer);

			if (hit.collider != null && hit.collider.GetComponent<UnitController> () != null ) {
				
				float distance = Vector2.Distance (transform.position, hit.transform.position);

				if (distance < distansThrow) 
				{
					brosok = true;
				}

			}


		
		}

		// activThrow never becomes true again, so the raycast stops after the throw, and clearStop
		// lifts the unit's stop exactly once.
		if (activThrow == false) 
		{
			if (clearStop == true) 
			{
				uc.stop = false;
				clearStop = false;
			}
		}

		if (brosok == true) 
		{
			uc.stop = true;
			t += Time.deltaTime;
			GetComponent<Animator>().SetBool("spear",true);

			// spearInHand limits the throw to one spear even though t keeps growing until
			// timeStop.
			if (t>= zadergka && spearInHand == true) {
				GameObject _spear = Instantiate(spear);
				_spear.transform.position = spearPosition.position;
				// The impulse is Force × teamRotate forward plus Force / 3 upward, so Force 9
				// gives 9 forward and 3 up.
				_spear.GetComponent<Rigidbody2D>().AddForce(transform.right * Force * uc.teamRotate + transform.up * Force / 3, ForceMode2D.Impulse);

				_spear.GetComponent<Spear2Skript>().spearDamage = spearDamage;
				_spear.transform.tag = this.transform.tag;
				spearInHand = false;
			}

			_t += Time.deltaTime;
		

			if (_t >= timeStop)
			{
				brosok = false;
				activThrow = false;

				GetComponent<Animator>().SetBool("spear",false);

			}
		}

	}
}
