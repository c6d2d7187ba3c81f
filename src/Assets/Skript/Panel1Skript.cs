/*
 * Button handlers for one side. Each looks up the player object by the home tag, checks money or
 * opitInt against a price, and spends it to spawn cats, restore buildings or buy damage upgrades,
 * playing a sound through the player's audio source. Cat purchases go through InstCat, which caps
 * the side at four units and picks a spawn point from the current count. Upgrades go through
 * UpCats, which raises the multiplier InstCat applies to later spawns. Menu buttons swap the main
 * button panel for a sub-panel, and Exit restores it.
 */
using UnityEngine;

public class Panel1Skript : MonoBehaviour {

	public string home;
	public string tag1;

	public Transform pointStart1;
	public Transform pointStart2;
	public Transform pointStart3;
	public Transform pointStart4;
	public Transform pointKingStart;

	public GameObject panelButton;
	public GameObject panelTypeCat;
	public GameObject panelUpCat;
	public GameObject panelBuild;

	private float t;
	private float _t;

	private GameObject Home;

	private GameObject catKing;

	/// <summary>
	/// Per-type upgrade levels start at 1 and are raised through UpCats' ref parameter until they
	/// reach MaxUpLvl. With the default of 4, each type can be upgraded three times.
	/// </summary>
	private int upCat1Lvl = 1;
	private int upCat2Lvl = 1;
	private int upCat3Lvl = 1;
	private int upCat4Lvl = 1;
	private int upCat5Lvl = 1;

	public int MaxUpLvl = 4;

	// Use this for initialization
	void Start () {
		// ArcherKat, KingKat, InstMine, InstCat and UpCats use this cached Home, so they depend on
		// Start having run first.
		Home = GameObject.FindGameObjectWithTag (home);
	}

	public void AttackButton()
	{

		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		pls.act = "attack";
		
	}

	// кнопка для ворот
	public void VorotaButton()
	{
		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		pls.vorotaOpen = !pls.vorotaOpen;
		pls.source.clip = pls.vorotaClip;
		pls.source.Play ();
	}


	public void Build()
	{
		panelButton.SetActive (false);
		panelBuild.SetActive (true);
	}


	public void UpCat()
	{
		panelButton.SetActive (false);
		panelUpCat.SetActive (true);
	}

	public void instKat()
	{
	}

	public void TypeCat()
	{
		panelButton.SetActive (false);
		panelTypeCat.SetActive (true);
	}

	public void UpCat1()
	{
		UpCats(0, ref upCat1Lvl);
	}

	/// <summary>
	/// Each upgrade costs coastUpCat[numberCat] of opitInt and adds 0.3 to upCat[numberCat], so
	/// with the default limit the multiplier goes 1, 1.3, 1.6, 1.9. Nothing is spent when the level
	/// is at the limit or opitInt is too low.
	/// </summary>
	void UpCats(int numberCat, ref int catLvl)
	{
		if (catLvl < MaxUpLvl) 
		{
			PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
			if (pls.opitInt >= pls.coastUpCat[numberCat])
			{
				catLvl += 1;
				pls.upCat[numberCat] += 0.3f;
				pls.opitInt -= pls.coastUpCat[numberCat];

				pls.source.clip = pls.clipLvlUp;
				pls.source.Play();
			}
		}
	}

	public void UpCat2()
	{
		UpCats(1, ref upCat2Lvl);
	}

	public void UpCat3()
	{
		UpCats(2, ref upCat3Lvl);

	}

	public void UpCat4()
	{
		UpCats(3, ref upCat4Lvl);
	}

	public void UpCat5()
	{
		UpCats(4, ref upCat5Lvl);
	}

	public void Cat1()
	{
		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		// This only checks the price. InstCat also enforces the four-unit cap and takes the money
		// only when a cat will actually spawn.
		if (pls.money >= pls.Cat1Money)
		{
			InstCat(pls.cat1, pls.Cat1Money, "Cat1", pls.upCat[0]);
		}
	}

	public void Cat2()
	{
		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		if (pls.money >= pls.Cat2Money)
		{
			InstCat(pls.cat2, pls.Cat2Money, "Cat2", pls.upCat[1]);
		}
	}

	public void Cat3()
	{
		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		if (pls.money >= pls.Cat3Money)
		{
			InstCat(pls.cat3, pls.Cat3Money, "Cat3", pls.upCat[2]);
		}
	}

	public void ArcherKat()
	{
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		// The archer is an existing object that gets switched on, not spawned. A disabled sprite
		// renderer is what makes it available to buy, and buying brings it back with 100 hp.
		if (pls.money >= pls.moneyArcher && pls.Archer.GetComponent<SpriteRenderer>().enabled == false) 
		{
			pls.money -= pls.moneyArcher;
			pls.Archer.GetComponent<SpriteRenderer>().enabled = true;
			pls.Archer.GetComponent<ArcherSkript>().enabled = true;
			pls.Archer.GetComponent<ArcherSkript>().archerHp = 100;
			pls.archerActiv = true;

			MoneyPlay(pls);
		}
	}

	public void KingKat()
	{
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts>();
		// CatKingActiv allows one king at a time. The new king gets tag1 so it belongs to this
		// side.
		if (pls.money >= pls.CatKingMoney && pls.CatKingActiv == false)
		{
			pls.money -= pls.CatKingMoney;
			catKing = Instantiate(pls.kingCat);
			catKing.transform.position = pointKingStart.position;
			catKing.transform.tag = tag1;
			pls.CatKingActiv = true;

			MoneyPlay(pls);
		}
	}

	public void InstKatapult()
	{
		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		// Buying the catapult spawns nothing. It sets katapultActiv, which lets
		// PlayerSkripts.Update charge shots again, and it resets the catapult's hp to 100.
		if (pls.katapultActiv == false && pls.money >= pls.katapultMoney)
		{
			pls.money -= pls.katapultMoney;
			pls.katapultActiv = true;
			Katapult kt = pls.katapultSkript;
			kt.katapultHp = 100;

			MoneyPlay(pls);
		}
	}

	public void InstGates()
	{
		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		VorotaSkript vs =pls.Vorota.GetComponent<VorotaSkript>();
		// Gates, like the mine below, can only be rebuilt once their hp is zero or below.
		// Rebuilding restores full hp, and for the mine, MineSkript.Update then shows it again and
		// resumes income.
		if (vs.vorotaHp <= 0 && pls.money >= pls.vorotaMoney) 
		{
			vs.vorotaHp = vs.vorotaHpMax;
			pls.money -= pls.vorotaMoney;

			MoneyPlay(pls);
		}
	}

	public void InstMine()
	{
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts>();
		MineSkript ms = pls.mine.GetComponent<MineSkript>();
		if (ms.mineHp <= 0 && pls.money >= pls.mineMoney) 
		{
			ms.mineHp = ms.mineMaxHp;
			pls.money -= pls.mineMoney;
			pls.mineActiv = true;

			MoneyPlay(pls);
		}
	}

	void InstCat(GameObject cat, int money, string tipeCat, float upDamage)
	{

		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		// numberUnits is lowered by ProverkaNaVihodSkript as units leave, which frees slots under
		// this cap of four.
		if (pls.numberUnits < 4) 
		{
			pls.money -= money;
			MoneyPlay(pls);

			// The count checks run from 3 down to 0 so the increment inside one branch cannot
			// satisfy a later one, and exactly one cat spawns per call. For example, numberUnits 1
			// skips the 3 and 2 branches, spawns at pointStart3 and becomes 2, so the 0 branch no
			// longer matches.
			if (pls.numberUnits == 3) 
			{
				GameObject catClon = Instantiate (cat);
				catClon.transform.position = pointStart1.position;
				catClon.transform.tag = pls.tagUnits;
				catClon.GetComponent<UnitController>().tipeCat = tipeCat;
				// Damage is scaled by the type's upgrade multiplier and truncated. A base of 7
				// with multiplier 1.3 gives (int)9.1 = 9.
				catClon.GetComponent<UnitController>().unitDamage = (int)(catClon.GetComponent<UnitController>().unitDamage * upDamage);
				pls.numberUnits += 1;
			}

			if (pls.numberUnits == 2) 
			{
				GameObject catClon = Instantiate (cat);
				catClon.transform.position = pointStart2.position;
				catClon.transform.tag = pls.tagUnits;
				catClon.GetComponent<UnitController>().tipeCat = tipeCat;
				catClon.GetComponent<UnitController>().unitDamage = (int)(catClon.GetComponent<UnitController>().unitDamage * upDamage);
				pls.numberUnits += 1;
			}

			if (pls.numberUnits == 1) 
			{
				GameObject catClon = Instantiate (cat);
				catClon.transform.position = pointStart3.position;
				catClon.transform.tag = pls.tagUnits;
				catClon.GetComponent<UnitController>().tipeCat = tipeCat;
				catClon.GetComponent<UnitController>().unitDamage = (int)(catClon.GetComponent<UnitController>().unitDamage * upDamage);
				pls.numberUnits += 1;
			}

			if (pls.numberUnits == 0) 
			{
				GameObject catClon = Instantiate (cat);
				catClon.transform.position = pointStart4.position;
				catClon.transform.tag = pls.tagUnits;
				catClon.GetComponent<UnitController>().tipeCat = tipeCat;
				catClon.GetComponent<UnitController>().unitDamage = (int)(catClon.GetComponent<UnitController>().unitDamage * upDamage);
				pls.numberUnits += 1;
			}

		}
	}

	public void Whizbang()
	{
		GameObject Home = GameObject.FindGameObjectWithTag (home);
		PlayerSkripts pls = Home.GetComponent<PlayerSkripts> ();
		// This starts the fire animation and the delayed launch in PlayerSkripts.Update. Resetting
		// currentSlider drops the charge below 100, which stops the force sweep, so the launch
		// uses the force reached at the click.
		pls.animKatapult.SetBool ("Fire", true);
		pls.whizbangStart = true;
		pls.currentSlider = 0;
		
		pls.source.clip = pls.clipKatapult;
		pls.source.Play ();
		
	}

	void MoneyPlay(PlayerSkripts pls)
	{
		pls.source.clip = pls.clipMoney;
		pls.source.Play ();
	}

	/// <summary>
	/// Returns to the main button panel by hiding all three sub-panels.
	/// </summary>
	public void Exit()
	{
		panelButton.SetActive (true);
		panelTypeCat.SetActive (false);
		panelBuild.SetActive (false);
		panelUpCat.SetActive (false);
	}

}
