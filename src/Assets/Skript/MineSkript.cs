/*
 * Runs one side's mine. While mineHp is above zero, the mine is shown and collidable, and it pays
 * the home player one money every timeMoney seconds. At zero or below it is hidden and clears the
 * player's mineActiv flag. Panel1Skript.InstMine brings it back by restoring mineHp.
 */
using UnityEngine;

public class MineSkript : MonoBehaviour {

	public int mineHp;
	public int mineMaxHp;

	private string homeTag;

	private BoxCollider2D col;
	private SpriteRenderer sR;
	private GameObject Home;

	public float timeMoney;
	private float _timeMoney;

	private PlayerSkripts pls;

	private bool mineVisible;

	// Use this for initialization
	void Start () {
		sR = GetComponent<SpriteRenderer> ();
		col = GetComponent<BoxCollider2D> ();
		// The team tag picks which home object gets paid and sets the physics layer: 8 for Team1
		// and 9 for Team2.
		if (this.gameObject.tag == "Team1") 
		{
			homeTag = "Home1";
			this.gameObject.layer = 8;
		}

		if (this.gameObject.tag == "Team2") 
		{
			homeTag = "Home2";
			this.gameObject.layer = 9;
		}


		Home = GameObject.FindGameObjectWithTag(homeTag);
		pls = Home.GetComponent<PlayerSkripts> ();
	}

	// Update is called once per frame
	void Update () {
		if (mineHp > 0) 
		{
			_timeMoney += Time.deltaTime;
			if (_timeMoney >= timeMoney) 
			{
				pls.money += 1;
				_timeMoney = 0;
			}

			// mineVisible makes the sprite and collider switch back on only once after a revival,
			// not on every frame.
			if (!mineVisible) 
			{
				sR.enabled = true;
				col.enabled = true;
				mineVisible = true;
			}
		}

		if (mineHp <= 0) 
		{
			pls.mineActiv = false;
			sR.enabled = false;
			col.enabled = false;
			mineVisible = false;
		}
	}
}
