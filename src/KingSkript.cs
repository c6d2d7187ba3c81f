/*
 * Controls a king unit. Start uses the tag to pick its home, its enemy layer and its facing.
 * Update pays the enemy half the unit's cost on death, clears the home's CatKingActiv and destroys
 * the object. It also hits the nearest enemy unit on a forward ray whenever the attack cooldown
 * has passed.
 */
using UnityEngine;

public class KingSkript : MonoBehaviour {

	public int kingHp;
	private GameObject Home;
	private int Layer;
	private int LayerMyTeam;
	private GameObject enemyHome;
	public string tipeCat;
	public int costCat;
	public float distansDestroy;
	public float timeAttack;
	private float _timeAttack;
	public int unitDamage;
	public float teamRotate;
	void Start () 
	{		
		if (gameObject.transform.tag == "Team1") {			
			Home = GameObject.FindGameObjectWithTag ("Home1");
			enemyHome = GameObject.FindGameObjectWithTag ("Home2");
			Layer = LayerMask.GetMask ("Team2");
			LayerMyTeam = LayerMask.GetMask ("Team1");
			teamRotate = 1f;
		}
		if (gameObject.transform.tag == "Team2") {
			Home = GameObject.FindGameObjectWithTag ("Home2");
			enemyHome = GameObject.FindGameObjectWithTag ("Home1");
			Layer = LayerMask.GetMask ("Team1");
			// Team2 kings are moved to layer 9, tinted and mirrored on x. teamRotate flips the
			// attack ray to point left.
			gameObject.layer = 9;
			LayerMyTeam = LayerMask.GetMask ("Team2");
			GetComponent<SpriteRenderer> ().color = new Color(0.5f,0.8f,0.8f,1);
			Vector3 characterScale = transform.localScale;
			characterScale.x *= -1;
			transform.localScale = characterScale;
			teamRotate = -1f;

		}

		PlayerSkripts script = Home.GetComponent<PlayerSkripts> ();

		// costCat keeps its Inspector value when tipeCat matches none of these.
		if (tipeCat == "Cat1") {
			costCat = script.Cat1Money;
		}
		if (tipeCat == "Cat2") {
			costCat = script.Cat2Money;
		}
		if (tipeCat == "Cat3") {
			costCat = script.Cat3Money;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (kingHp <= 0) {
			
			PlayerSkripts enemyHomeScript = enemyHome.GetComponent<PlayerSkripts> ();
			// Integer division: a cost of 75 pays 37. Destroy takes effect at the end of the
			// frame, so the attack code below still runs this frame.
			enemyHomeScript.money += costCat / 2;
			PlayerSkripts script = Home.GetComponent<PlayerSkripts> ();
			script.CatKingActiv = false;
			Destroy (gameObject);
		}
		Debug.DrawRay (gameObject.transform.position, Vector2.right * teamRotate);		
		RaycastHit2D hit = Physics2D.Raycast (gameObject.transform.position,  Vector2.right * teamRotate, distansDestroy, Layer);
		if (_timeAttack <= timeAttack) {
			_timeAttack += Time.deltaTime;
		}
			if (hit.collider != null) {
				float Distans = Vector2.Distance (gameObject.transform.position, hit.transform.position);
				Debug.Log (hit.transform.name);
				if (Distans < distansDestroy) {
					UnitController Unit = hit.transform.gameObject.GetComponent<UnitController> ();
					// _timeAttack stops growing just past timeAttack, so a hit can land as soon as
					// a unit is in range again.
					if (Unit != null && _timeAttack > timeAttack) {
						Unit.unitHp -= unitDamage;
						_timeAttack = 0;
					}
				}
			}





	}
}
