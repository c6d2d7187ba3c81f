/*
 * Restores normal time speed and reloads scene 0. Time.timeScale is global and would otherwise
 * carry over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
public class FinishPanel : MonoBehaviour {


	public void Finish()
	{
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}
}
