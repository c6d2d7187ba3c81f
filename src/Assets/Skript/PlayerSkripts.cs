/*
 * Holds one side's economy and catapult. Money rises by one every timeMoney seconds and is copied
 * to the UI each frame, while the opitInt text is refreshed only when the value changes. While
 * katapultActiv is set, a slider charges at gunSpeed per second; at 100 the gun panel appears and
 * the shot force sweeps between minForce and maxForce. Panel1Skript and MineSkript read and write
 * its public fields to make purchases. Setting whizbangStart makes Update launch a projectile
 * after whizbangTimeStart seconds.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class PlayerSkripts : MonoBehaviour {

	public string act = "def";

	public string tagUnits;
	public int money;
	public int numberUnits;

	public GameObject cat1;
	public GameObject cat2;
	public GameObject cat3;
	public GameObject kingCat;
	public int Cat1Money;
	public int Cat2Money;
	public int Cat3Money;
	public int[] catOpit;
	public int[] coastUpCat = new int[5]; //массив того во сколько обойдется кота



	public int catapultOpit;
	public int catapultDestoyMoney;

	public int CatKingMoney;
	public bool CatKingActiv = false;

	public Text moneyGobgText;
	public string moneyText;

	public Text opitTextUI;
	public string opitText;
	public int opitInt;
	private int opitIntCurrent;

	public float gunSpeed;
	public float currentSlider;
	public Slider gunSlider;
	public GameObject GunPanel;
	public Slider SliderGunForce;
	public float stepForceGun;
	public float maxForce;
	public float minForce;

	public GameObject catapult;
	public Transform whizbangTransform;
	public GameObject whiz;
	public float currentForce;

	public Text powerGunText;
	public string powerGun;

	public int katapultMoney;
	public Katapult katapultSkript;
	public bool katapultActiv = true;//чтоб катапульта была включена

	public GameObject Vorota;
	public int vorotaMoney;
	public bool vorotaOpen;
	public AudioClip vorotaClip;

	public GameObject mine;
	public int mineMoney;
	public bool mineActiv = true;

	public GameObject Archer;
	public int moneyArcher;
	public bool archerActiv;

	private bool isUp;
	private float t;

	public Animator animKatapult;

	public bool whizbangStart;
	public float whizbangTimeStart = 0.2f;
	private float wT;

	public float timeMoney;
	private float _timeMoney;

	/// <summary>
	/// Damage multipliers per cat type, indexed like coastUpCat. UpCats adds 0.3 per upgrade, and
	/// InstCat multiplies a new unit's damage by this value.
	/// </summary>
	public float[] upCat = new float[5]{1,1,1,1,1}; // сила 

	public AudioSource source;
	public AudioClip clipKatapult;
	public AudioClip clipMoney;
	public AudioClip clipLvlUp;

	// Use this for initialization
	void Start () {
		opitTextUI.text = opitText + opitInt.ToString ();
		powerGunText.text = powerGun;
 		SliderGunForce.maxValue = maxForce;
		SliderGunForce.minValue = minForce;
		currentForce = minForce;

		source = GetComponent<AudioSource> ();
		source.loop = false;
		source.playOnAwake = false;
		

	}

	// Update is called once per frame
	void Update () {
		// ProverkaNaVihodSkript decrements numberUnits, so it is clamped here to stop a negative
		// count from loosening InstCat's four-unit cap.
		if (numberUnits < 0) 
		{
			numberUnits = 0;
		}

	//переход от варибла к текст
		moneyGobgText.text = moneyText + money.ToString ();
		// opitIntCurrent caches the last value shown so the text is rebuilt only on a change. It
		// starts at 0, which is why Start writes the text once itself.
		if (opitInt != opitIntCurrent) {
			opitTextUI.text = opitText + opitInt.ToString ();
			opitIntCurrent = opitInt;
		}

		_timeMoney += Time.deltaTime;
		if (_timeMoney >= timeMoney) 
		{
			money++;
			_timeMoney = 0;
		}

		if (katapultActiv) 
		{//отношение ослайдера к скорости катапульты
			// For example, gunSpeed 20 fills the slider to 100 in 5 seconds, provided the slider's
			// own range reaches 100.
			currentSlider += Time.deltaTime * gunSpeed; 
			gunSlider.value = currentSlider;
			if (gunSlider.value >= 100) //если слайдер катапульты достиг 100%
			{
				GunPanel.SetActive(true);//включяет панель гуи (итого получается таймер зарядки выстрела)
				animKatapult.SetBool("Zarad", true); //аним зарады в концу слайдера
				// isUp starts false, so on the first charged frame force drops below minForce and
				// the direction flips. It then moves by stepForceGun per frame, not per second, up
				// to maxForce and back. With min 5 and step 1 the sequence is 4, 5, 6 and so on.
				if (isUp == true) 
				{
					currentForce += stepForceGun;
					if (currentForce >= maxForce) 
					{
						isUp = false;
					}
				}
				else {
					currentForce -= stepForceGun;
					if (currentForce <= minForce) 
					{
						isUp = true;
					}
				}

				SliderGunForce.value = currentForce;
			
			}
			else 
			{
				// t only grows while the slider is below 100. Each time it reaches one second it
				// hides the panel and clears the charge and fire animation flags, so after a shot
				// they reset within a second.
				t += Time.deltaTime;
				if(t >= 1)
				{
					GunPanel.SetActive(false);
					animKatapult.SetBool("Zarad", false);
					animKatapult.SetBool("Fire", false);
					t = 0;
				}
			}
						
		}
		else
		{
			// With katapultActiv false, the charge stays at 0 and the panel stays hidden until
			// InstKatapult sets the flag again.
			currentSlider = 0;
			gunSlider.value = currentSlider;
			GunPanel.SetActive (false);			
		}

		if (whizbangStart)
		{
			wT += Time.deltaTime;
			if (wT >= whizbangTimeStart)
			{
				WhizbangStart(whiz);
				whizbangStart = false;
				wT = 0;
			}
		}
	}

	void WhizbangStart(GameObject _whizbang)
	{
		GameObject whizObj = Instantiate(_whizbang);
		whizObj.transform.position = whizbangTransform.position;
		// Equal right and up components give a 45° impulse relative to this object, for example
		// (10, 10) at force 10. The projectile is destroyed after 5 s whether or not it hits
		// anything.
		whizObj.GetComponent<Rigidbody2D>().AddForce(transform.right * currentForce + transform.up * currentForce, ForceMode2D.Impulse);
		Destroy(whizObj, 5);
	}


}
