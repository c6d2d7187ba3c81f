/*
 * Main menu buttons: they load scene 1 or 2 asynchronously while showing a loading panel, or they
 * quit.
 */
using UnityEngine;

public class MenuSkript : MonoBehaviour {

	public GameObject panelLoad;

	public void TwoPlayers()
	{
		Application.LoadLevelAsync (1);
		panelLoad.SetActive (true);
	}

	public void Battle()
	{
		Application.LoadLevelAsync (2);
		panelLoad.SetActive (true);
	}

	public void Exit()
	{
		Application.Quit ();
	}
}
