/*
 * Plays the AI side of a match through the shared PlayerSkripts on the same object. Each frame it
 * opens or closes its gate for its own units. Under Tactics1 it casts a ray toward the enemy and
 * chooses what to buy from that distance. It then spends experience on a fixed nine-step unit
 * upgrade order. Every purchase checks and deducts PlayerSkripts.money, and InstCat places new
 * units into four start slots.
 */
using UnityEngine;
using UnityEngine.UI;

public class AIMain : MonoBehaviour {

	public Tactics tac;

	public enum Tactics
	{
		Tactics1,
		Tactics2,
		Tactics3
	}

	private PlayerSkripts skript;
	public Transform pointStart1;
	public Transform pointStart2;
	public Transform pointStart3;
	public Transform pointStart4;
	public Transform pointKingStart;
	private int myLayer;
	private int Layer;
	public Transform rayPoint;
	public Transform tacticOnePoint;
	/// <summary>
	/// An own unit closer to rayPoint than this opens a closed gate.
	/// </summary>
	public float distansToOpenVorota;
	/// <summary>
	/// [0] is the near threshold and [1] the far one. With {5, 12}, an enemy at 3 triggers the
	/// defensive buy, one at 8 gets two Cat1 every tz seconds and also runs the far branch, and one
	/// at 15 or no enemy saves for a mine.
	/// </summary>
	public float[] tacticDist;
	private float t;

	public string tag1 = "Team2";
	/// <summary>
	/// Seconds between the mid-range double Cat1 purchases. _tz counts toward it.
	/// </summary>
	private float tz = 25;
	/// <summary>
	/// While true, it blocks the random unit buys so money accumulates for a mine or catapult.
	/// </summary>
	private bool saveMoney;
	private float distansToObg;
	private float _tz;
	private int rand;
	private bool needNewRand;
	void Start () {
		skript = GetComponent<PlayerSkripts> ();
		myLayer = LayerMask.GetMask ("Team2");
		Layer = LayerMask.GetMask ("Team1");
		ArcherKat ();
		// Holds the experience needed for the next UpsCat step, starting with the cost of the
		// first step, UpCat1.
		currentOpitNeed = skript.coastUpCat [0];
	}
	private int stepUpCat = 1;
	private int currentOpitNeed;
	void Update () {		
		

		Debug.DrawRay (rayPoint.position, -transform.right);
		// A one-unit ray backwards on the own-team layer detects own units near the gate.
		RaycastHit2D hit = Physics2D.Raycast (rayPoint.position, -transform.right, 1, myLayer);
		if (hit.collider != null) {
			if (Vector2.Distance (rayPoint.position, hit.transform.position) < distansToOpenVorota && !skript.vorotaOpen) {
				VorotaButton ();
			}
			// The gate closes only after 2 seconds of t. t is reset only when it closes, so the
			// time does not have to be continuous.
			if (skript.vorotaOpen && Vector2.Distance (rayPoint.position, hit.transform.position) > distansToOpenVorota) {
				t += Time.deltaTime;
				if (t >= 2) {
					VorotaButton ();
					t = 0;
				}
			}
		}
		if (tac == Tactics.Tactics1) {
			
			TacticsOne ();
		}
	}
	void TacticsOne ()
	{
		
		RaycastHit2D tacticOneHit = Physics2D.Raycast (tacticOnePoint.position, transform.right, 20, Layer);
		if (_tz < tz) {
			_tz += Time.deltaTime;
		} 

		if (tacticOneHit.collider != null) {
			
			distansToObg = Vector2.Distance (tacticOneHit.transform.position, tacticOnePoint.position);
		} else {
			// Treats no enemy as very far (100), so the far-branch purchases run.
			distansToObg = 100;
		}


		if (distansToObg > tacticDist [0]) {			
			// rand is 0 or 1 from Random.Range(0, 2), which excludes the upper bound. It
			// alternates between a Cat1+Cat2 pair and a single Cat3, rerolled after each choice.
			if (skript.money > 40 && rand == 0 && saveMoney == false) {
				Cat1 ();
				Cat2 ();
				needNewRand = true;
			}
			if (skript.money > 40 && rand == 1 && saveMoney == false) {
				Cat3 ();	
				needNewRand = true;
			}
			if (skript.archerActiv == false) {
				ArcherKat ();
			}
			if (skript.mineActiv == false) {


				if (distansToObg > tacticDist [1]) {
					saveMoney = true;
					if (skript.money >= skript.mineMoney) {						
						InstMine ();
						saveMoney = false;
					}
				} else {
					saveMoney = false;
				}
			}
			if (skript.katapultActiv == false) {
				if (distansToObg > tacticDist [0]) {
					saveMoney = true;
					if (skript.money >= skript.katapultMoney) {
						InstKatapult ();
						saveMoney = false;
					}
				} else {
					saveMoney = false;
				}
			}
		}
		// Runs every frame while the enemy is close. InstCat's four-unit cap and money checks
		// limit what is actually bought.
		if (distansToObg < tacticDist [0]) {
			Cat1 ();
			Cat2 ();
			Cat2 ();
		}
		if (distansToObg < tacticDist [1] && tacticDist [0] < distansToObg && _tz>=tz) {
			Cat1 ();
			Cat1 ();
			_tz = 0;
		}
		if (needNewRand) {
			rand = Random.Range (0, 2);
			needNewRand = false;
		}
		UpsCat ();
	}
	private void UpsCat()
	{			
		// Each case performs one upgrade and stores the cost of the next step's upgrade. After
		// step 9, the 1000 threshold normally stops further attempts.
		if (currentOpitNeed <= skript.opitInt) {
			switch (stepUpCat) {
			case 1:
				UpCat1 ();
				currentOpitNeed = skript.coastUpCat[2];
				stepUpCat += 1;
				break;
			case 2:
				UpCat3 ();
				currentOpitNeed = skript.coastUpCat[1];
				stepUpCat += 1;
				break;
			case 3:
				UpCat2 ();
				currentOpitNeed = skript.coastUpCat[1];
				stepUpCat += 1;
				break;
			case 4:
				UpCat2 ();
				currentOpitNeed = skript.coastUpCat[0];
				stepUpCat += 1;
				break;
			case 5:
				UpCat1 ();
				currentOpitNeed = skript.coastUpCat[0];
				stepUpCat += 1;
				break;
			case 6:
				UpCat1 ();
				currentOpitNeed = skript.coastUpCat[2];
				stepUpCat += 1;
				break;
			case 7:
				UpCat3 ();
				currentOpitNeed = skript.coastUpCat[1];
				stepUpCat += 1;
				break;
			case 8:
				UpCat2 ();
				currentOpitNeed = skript.coastUpCat[2];
				stepUpCat += 1;
				break;
			case 9:
				UpCat3 ();
				currentOpitNeed = skript.coastUpCat[2];
				stepUpCat += 1;
				break;
			default:
				Debug.Log ("Все уровни повышены");
				currentOpitNeed = 1000;
				break;
			}
		}
	}





	public int MaxUpLvl = 4;
	/// <summary>
	/// With MaxUpLvl 4, every cat type is upgraded three times in UpsCat, reaching levels 2, 3 and
	/// 4, so all nine steps pass the level check. Each success adds 0.3 to upCat and subtracts the
	/// cost.
	/// </summary>
	private void UpCats(int numberCat, int catLvl)
	{
		if (catLvl <= MaxUpLvl) {
			if (skript.opitInt >= skript.coastUpCat [numberCat]) {
				skript.upCat [numberCat] +=0.3f;
				skript.opitInt -= skript.coastUpCat [numberCat];
			}
		}
	}
	private int upCat1Lvl = 1;
	public void UpCat1()
	{		
		upCat1Lvl += 1;
		UpCats (0,upCat1Lvl);
	}

	private int upCat2Lvl = 1;
	public void UpCat2()
	{
		upCat2Lvl += 1;
		UpCats (1,upCat2Lvl);
	}

	private int upCat3Lvl = 1;
	public void UpCat3()
	{
		upCat3Lvl += 1;
		UpCats (2,upCat3Lvl);
	}

	private int upCat4Lvl = 1;
	public void UpCat4()
	{
		upCat4Lvl += 1;
		UpCats (3,upCat4Lvl);
	}

	public void UpCat5()
	{
		upCat1Lvl += 1;
		UpCats (4,upCat1Lvl);
	}



	public void KingKat()
	{
		if (skript.money >= skript.CatKingMoney) {
			if (skript.CatKingActiv == false) {			
				skript.money -= skript.CatKingMoney;
				// The king is placed at pointKingStart and tagged tag1. CatKingActiv prevents a
				// second one until KingSkript clears it.
				GameObject KingKat = Instantiate (skript.kingCat);
				KingKat.transform.position = pointKingStart.position;
				KingKat.transform.tag = tag1;

				skript.CatKingActiv = true;


			}
		}
	}



	public void VorotaButton()
	{			
		skript.vorotaOpen = !skript.vorotaOpen;
		skript.source.clip = skript.vorotaClip;
		skript.source.Play ();
	}




	public void Cat1()
	{
		if (skript.money >= skript.Cat1Money) {	
			InstCat (skript.cat1, skript.Cat1Money,"Cat1");
		}
	}
	public void Cat2()
	{
		if (skript.money >= skript.Cat2Money) {			
			InstCat (skript.cat2, skript.Cat2Money,"Cat2");
		}
	}
	public void Cat3()
	{
		if (skript.money >= skript.Cat3Money) {		
			InstCat (skript.cat3, skript.Cat3Money,"Cat3");
		}
	}


	public void ArcherKat()
	{
		if (skript.money >= skript.moneyArcher) {
			// A hidden sprite marks a dead archer. Revival restores 100 HP so ArcherSkript.Update
			// shows it again.
			if (skript.Archer.GetComponent<SpriteRenderer> ().enabled == false) {
				skript.money -= skript.moneyArcher;
				skript.Archer.GetComponent<SpriteRenderer> ().enabled = true;
				skript.Archer.GetComponent<ArcherSkript> ().enabled = true;
				skript.Archer.GetComponent<ArcherSkript> ().archerHp = 100;
				skript.archerActiv = true;
			}
		}
	}



	/// <summary>
	/// Nothing is instantiated here. Restoring katapultHp lets Katapult.Update re-enable the
	/// existing catapult.
	/// </summary>
	public void InstKatapult()
	{	
		if (skript.katapultActiv == false) {
			if (skript.money >= skript.katapultMoney) {
				skript.money -= skript.katapultMoney;
				skript.katapultActiv = true;
				Katapult Kat = skript.katapultSkript;
				Kat.katapultHp = 100;
			}
		}
	}
	public void InstGates()
	{		
		VorotaSkript Vorota = skript.Vorota.GetComponent<VorotaSkript> ();
		if (Vorota.vorotaHp<=0) {
			if (skript.money >= skript.vorotaMoney) {										
				Vorota.vorotaHp = Vorota.vorotaHpMax;
				skript.money -= skript.vorotaMoney;
			}
		}


	}
	public void InstMine()
	{
		MineSkript Mine = skript.mine.GetComponent<MineSkript> ();
		if (Mine.mineHp<=0) {
			if (skript.money >= skript.mineMoney) {				
				Mine.mineHp = Mine.mineMaxHp;
				skript.money -= skript.mineMoney;
				skript.mineActiv = true;
			}
		}
	}

	/// <summary>
	/// Money is deducted before placement. Slots are checked in descending count order (3, 2, 1,
	/// 0), so the increment after one placement cannot match a later check, and exactly one unit
	/// spawns per call. For example, a count of 0 spawns at pointStart4 and becomes 1.
	/// </summary>
	private void InstCat(GameObject cat, int money, string tipeCat)
	{		
		if (skript.numberUnits < 4) {
			skript.money -= money;

			if (skript.numberUnits == 3) {				
				GameObject cat1 = Instantiate (cat);
				cat1.transform.position = pointStart1.position;
				cat1.transform.tag = skript.tagUnits;
				cat1.GetComponent<UnitController> ().tipeCat = tipeCat;
				skript.numberUnits += 1;

			}

			if (skript.numberUnits == 2) {				
				GameObject cat1 = Instantiate (cat);
				cat1.transform.position = pointStart2.position;
				cat1.transform.tag = skript.tagUnits;
				cat1.GetComponent<UnitController> ().tipeCat = tipeCat;
				skript.numberUnits += 1;

			}
			if (skript.numberUnits == 1) {				
				GameObject cat1 = Instantiate (cat);
				cat1.transform.position = pointStart3.position;
				cat1.transform.tag = skript.tagUnits;
				cat1.GetComponent<UnitController> ().tipeCat = tipeCat;
				skript.numberUnits += 1;

			}
			if (skript.numberUnits == 0) {			
				
				GameObject cat1 = Instantiate (cat);
				cat1.transform.position = pointStart4.position;
				cat1.transform.tag = skript.tagUnits;
				cat1.GetComponent<UnitController> ().tipeCat = tipeCat;
				skript.numberUnits += 1;

			}
		}
	}
}
