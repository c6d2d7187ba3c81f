/*
 * Hides the three tagged language roots and shows one of them, chosen from the system language.
 * Any language other than Russian or Chinese gets English. FindGameObjectWithTag only finds active
 * objects, so this lookup works only while the roots are still active.
 */
using UnityEngine;

public class Lang : MonoBehaviour {
	
	GameObject russian;
	GameObject english;
	GameObject chinese;

	// Use this for initialization
	void Start () 
	{		
		russian = GameObject.FindGameObjectWithTag ("language/russian");
		english = GameObject.FindGameObjectWithTag ("language/english");
		chinese = GameObject.FindGameObjectWithTag ("language/chinese");
		russian.SetActive (false);
		english.SetActive (false);
		chinese.SetActive (false);

		switch (Application.systemLanguage)
		{
			case SystemLanguage.Russian:
				russian.SetActive (true);
				break;
			case SystemLanguage.Chinese:
				chinese.SetActive (true);
				break;
			default:
				english.SetActive (true);
				break;
		}
	}
}
