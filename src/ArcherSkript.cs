/*
 * Runs a tower archer that shoots at enemy units inside its trigger. Trigger callbacks keep one
 * current target. Update plays the fire animation once the target is far enough and the reload
 * time has passed, then spawns an arrow after animZadergTime. HP also drives visibility and the
 * home's archerActiv flag, which AIMain reads.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ArcherSkript : MonoBehaviour 
{

	public int archerHp;

	public GameObject arrow;
	public Transform arrowPosition;
	public int arrowDamage;

	public float timeInst;
	public float distans;
	public float speed;
	private float t;
	private GameObject gObg;

	private AudioSource source;
	public AudioClip[] clip;
	private int i;
	public bool archerActiv;
	private bool archerVisible = true;

	private SpriteRenderer sr;

	private string homeTag;
	private GameObject Home;
	private PlayerSkripts skript;

	private Animator anim;
	public bool animFire;
	public float animZadergTime;
	private float at;

	private bool start;
	void Start () 
	{

		source = GetComponent<AudioSource> ();
		source.loop = false;
		source.playOnAwake = false;
		sr = GetComponent<SpriteRenderer> ();
		anim = GetComponent<Animator> ();
		// The object's tag (Team1 or Team2) selects which home's PlayerSkripts it reports to.
		if (gameObject.tag == "Team1") {
			homeTag = "Home1";
		}
		if (gameObject.tag == "Team2") {
			homeTag = "Home2";
		}
		Home = GameObject.FindGameObjectWithTag (homeTag);
		skript = Home.GetComponent<PlayerSkripts> ();
	}
	void Update () 
	{
		if (archerHp > 0) {
			sr.enabled = true;
			archerVisible = true;
			skript.archerActiv = true;
			if (animFire == false) {
				anim.SetBool ("Fire", false);
			}
			if (t < timeInst) {
				t += Time.deltaTime;
			}
			// The target must be at least distans away. t must also have reached timeInst, and it
			// restarts at 0 when the arrow spawns.
			if ((gObg != null) && (Vector2.Distance (transform.position, gObg.transform.position) >= distans) && (t >= (timeInst))) {

				anim.SetBool ("Fire", true);
				animFire = true;
				start = true;
			}

			// at delays the arrow until animZadergTime after the animation starts, then clears
			// start. Clips are cycled in order and wrap back to index 0.
			if (start == true) {
				at += Time.deltaTime;
				if (at >= animZadergTime) {
					GameObject arrow1 = Instantiate (arrow);
					arrow1.transform.position = arrowPosition.position;
					arrow1.GetComponent<ArrowSkript> ().Dest = gObg;
					arrow1.GetComponent<ArrowSkript> ().damage = arrowDamage;
					arrow1.GetComponent<ArrowSkript> ().speed = speed;
					t = 0;
					source.clip = clip [i];
			
					source.Play ();
					i += 1;

					if (i >= clip.Length) {
						i = 0;

					}
					at = 0;
					start = false;
				}
			}
		} else {
			sr.enabled = false;
			archerVisible = false;
			skript.archerActiv = false;
		}
	}
	/// <summary>
	/// Any unit with a different tag replaces the current target. Leaving clears it only if the
	/// leaving unit is that target.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) 
	{
		if (col.GetComponent<UnitController> () != null &&  col.transform.tag != transform.tag) {
			gObg = col.gameObject;
		}
	}
	void OnTriggerExit2D(Collider2D col) 
	{
		if (col.gameObject == gObg) {
			gObg = null;
		}
	}
}
