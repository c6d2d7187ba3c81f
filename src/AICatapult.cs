/*
 * Runs an AI catapult shot. Once the owner's PlayerSkripts charge slider reaches 100 and timeDelay
 * has passed, it casts two 10-unit rays forward, one against the enemy layer and one against its
 * own layer, and picks a force band from the enemy's distance. Pli fires by writing into the
 * shared PlayerSkripts. The fire flag set at the end of Update gates the following frame's shot.
 */
using UnityEngine;

public class AICatapult : MonoBehaviour {
	
	public Transform RayPoint;
	public float[] currentForceMax;
	public float[] currentForceMin;
	/// <summary>
	/// [0] is the far limit and [1] the near limit, measured from this transform rather than
	/// RayPoint. With {8, 3}, an enemy at 9 or 2 uses force band 0, and one at 5 uses band 1.
	/// </summary>
	public float[] DistansToObg;
	private int Layer;
	private int myTeamLayer;
	private bool fire = true;
	private PlayerSkripts pls;
	public float timeDelay;
	private float t;

	void Start () {
		Layer = LayerMask.GetMask ("Team1");
		myTeamLayer = LayerMask.GetMask ("Team2");
		pls = GetComponent<PlayerSkripts> ();
	}
	
	void Update () {
		if (pls.currentSlider >= 100) {
			// t only grows while the slider is full, and only a successful Pli resets it.
			if (t <= timeDelay) {
				t += Time.deltaTime;
			}
			if(t>=timeDelay)
			{		
		Debug.DrawRay (RayPoint.position, transform.right * 10);
		RaycastHit2D hit = Physics2D.Raycast (RayPoint.position, transform.right, 10, Layer);
		RaycastHit2D myhit = Physics2D.Raycast (RayPoint.position, transform.right, 10, myTeamLayer);
		if (hit.collider != null) {

			if (Vector2.Distance (transform.position, hit.transform.position) > DistansToObg [0] || Vector2.Distance (transform.position, hit.transform.position) < DistansToObg [1]) {
				if (myhit.collider != null) {
					if (Vector2.Distance (transform.position, myhit.transform.position) < DistansToObg [0]) {
						if (pls.currentSlider >= 100) {
							// The current force must lie strictly inside the band. Pli then
							// rerolls it inside that same band.
							if (pls.currentForce < currentForceMax [0] && currentForceMin [0] < pls.currentForce) {
								Pli (currentForceMax [0], currentForceMin [0]);		
							}
						}
					}
				} else {
					if (pls.currentSlider >= 100) {
						if (pls.currentForce < currentForceMax [0] && currentForceMin [0] < pls.currentForce) {
							Pli (currentForceMax [0], currentForceMin [0]);		
						}
					}
				}
			}


			if (DistansToObg [1] < Vector2.Distance (transform.position, hit.transform.position) && Vector2.Distance (transform.position, hit.transform.position) < DistansToObg [0]) {
				if (myhit.collider != null) {
					Debug.Log (Vector2.Distance (transform.position, myhit.transform.position));
					if (Vector2.Distance (transform.position, myhit.transform.position) > DistansToObg [0] || Vector2.Distance (transform.position, myhit.transform.position) < DistansToObg [1]) {			
						if (pls.currentSlider >= 100) {
							if (pls.currentForce < currentForceMax [1] && currentForceMin [1] < pls.currentForce) {
							
								Pli (currentForceMax [1], currentForceMin [1]);		
							}
						}					
					}
				} else {
					if (pls.currentSlider >= 100) {
						if (pls.currentForce < currentForceMax [1] && currentForceMin [1] < pls.currentForce) {
							Pli (currentForceMax [1], currentForceMin [1]);		
						}
					}
				}
			}
			// fire is updated after the shot checks, so Pli always sees last frame's value. An own
			// unit farther than DistansToObg[0] blocks the shot, and a nearer unit or none allows
			// it.
			if (myhit.collider != null) {
				if (Vector2.Distance (transform.position, myhit.transform.position) > DistansToObg [0]) {
					fire = false;
				} else {
					fire = true;
				}
			} else {
				fire = true;
			}			 
		}
			}
		}
	}
	/// <summary>
	/// Does nothing while fire is false. Otherwise it starts the animation, sets a random force,
	/// sets whizbangStart, empties the slider, plays the catapult clip and restarts the delay
	/// timer.
	/// </summary>
	void Pli(float MaxF , float MinF)
	{
		if (fire) {
			pls.animKatapult.SetBool ("Fire", true);
			pls.currentForce = Random.Range (MinF, MaxF);
			pls.whizbangStart = true;
			pls.currentSlider = 0;
			pls.source.clip = pls.clipKatapult;
			pls.source.Play ();
			t = 0;
		}
	}
}
