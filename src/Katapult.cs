/*
 * Mirrors a catapult's HP into its state every frame. At 0 HP it hides the sprite, disables the
 * collider and clears the home's katapultActiv. Above 0 it restores all three. The playingDest and
 * playingActiv flags make the destroy reward and each sound happen once per transition.
 * AIMain.InstKatapult revives it by resetting katapultHp.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class Katapult : MonoBehaviour {

	public int katapultHp = 100;
	private GameObject Home;
	private GameObject enemyHome;
	private string homeTag;

	private AudioSource source;
	public AudioClip clipKatapultDestroy;
	public AudioClip clipKatapultActiv;
	private bool playingActiv;
	private bool playingDest;
	
	void Start ()
	{
		// The object's tag decides which tagged object is the own home and which is the enemy
		// home.
		if (gameObject.tag == "Team1") {
			homeTag = "Home1";
			enemyHome = GameObject.FindGameObjectWithTag ("Home2");
		}
		if (gameObject.tag == "Team2") {
			homeTag = "Home2";
			enemyHome = GameObject.FindGameObjectWithTag ("Home1");
		}
		Home = GameObject.FindGameObjectWithTag (homeTag);

		source = GetComponent<AudioSource> ();
		source.loop = false;
		source.playOnAwake = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (katapultHp <= 0) {
			PlayerSkripts scriptHome = Home.GetComponent<PlayerSkripts> ();
			gameObject.GetComponent<SpriteRenderer> ().enabled = false;
			scriptHome.katapultActiv = false;
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;           
            // playingDest starts false and is set only while alive, so a catapult already at 0 HP
            // on its first frame gives no reward. Otherwise the enemy home gains catapultOpit
            // experience and catapultDestoyMoney gold once per destruction.
            if (playingDest)
            {
                source.clip = clipKatapultDestroy;
                source.Play();
                playingDest = false;
                enemyHome.GetComponent<PlayerSkripts>().opitInt += Home.GetComponent<PlayerSkripts>().catapultOpit;
                enemyHome.GetComponent<PlayerSkripts>().money += Home.GetComponent<PlayerSkripts>().catapultDestoyMoney;
            }
			playingActiv = true;			
		} else {
			PlayerSkripts scriptHome = Home.GetComponent<PlayerSkripts> ();
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			scriptHome.katapultActiv = true;
			gameObject.GetComponent<BoxCollider2D> ().enabled = true;
			// playingActiv starts false, so no activation sound plays at spawn, only after a
			// revival.
			if (playingActiv) {
				source.clip = clipKatapultActiv;
				source.Play();
				playingActiv = false;
			}			
			playingDest = true;
		}
	}
}
