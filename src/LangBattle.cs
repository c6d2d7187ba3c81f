/*
 * Picks the gold, experience and power labels for the system language, falling back to English. It
 * writes them into the PlayerSkripts of both tagged homes.
 */
using UnityEngine;

public class LangBattle : MonoBehaviour {

	/// <summary>
	/// Index 0 is unused. Slots 1 and 2 hold Home1 and Home2, so the loop starts at 1.
	/// </summary>
	GameObject[] Home = new GameObject[3];
	PlayerSkripts[] pls = new PlayerSkripts[3];
	public string rusGold;
	public string rusExp;
	public string rusPowerGun;
	public string chineGold;
	public string chineExp;
	public string chinePowerGun;
	public string engGold;
	public string engExp;
	public string engPowerGun;
	// Use this for initialization
	void Start () 
	{
		Home[1] = GameObject.FindGameObjectWithTag ("Home1");
		Home[2] = GameObject.FindGameObjectWithTag ("Home2");
		string Gold;
		string exper;
		string PowerGun;
		switch (Application.systemLanguage)
		{
			case SystemLanguage.Russian:
				Gold = rusGold;
				exper = rusExp;
				PowerGun = rusPowerGun;
				break;
			case SystemLanguage.Chinese:
				Gold = chineGold;
				exper = chineExp;
				PowerGun = chinePowerGun;
				break;
			default:
				Gold = engGold;
				exper = engExp;
				PowerGun = engPowerGun;
				break;
		}
		Debug.Log (Home.Length);
		for (int i = 1; i < Home.Length; i++) 
		{
			pls [i] = Home[i].GetComponent<PlayerSkripts> ();
			pls [i].opitText = exper;
			pls [i].moneyText = Gold;
			pls [i].powerGun = PowerGun;
		}
	}
}
