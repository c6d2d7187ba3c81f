/*
 * Spawns random cloud prefabs at startPoint on a fixed interval, each with a random vertical
 * offset. Every cloud gets the one speed this spawner picked in Start.
 */
using UnityEngine;

public class OblakaSkript : MonoBehaviour {

	public Transform startPoint;
	public GameObject[] Oblako;
	public float scatterMax;
	public float scatterMin;
	public float timeInstObl;
	private float _timeInstObl;

	public float OblSpeedMax;
	public float OblSpeedMin;

	private float OblSpeed;

	public float koefSpeed;

	// Use this for initialization
	void Start () {
		OblSpeed = Random.Range (OblSpeedMin, OblSpeedMax);
		// The interval scales inversely with speed, so the gap between clouds (speed × interval)
		// always equals timeInstObl × koefSpeed. For example, 10 / 2 × 1 gives one cloud every 5 s
		// at speed 2.
		timeInstObl = (timeInstObl / OblSpeed) * koefSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		_timeInstObl += Time.deltaTime;
		if (_timeInstObl >= timeInstObl)
		{
			_timeInstObl = 0;
			Vector3 pos = startPoint.transform.localPosition;
			pos.y = pos.y + Random.Range(scatterMin, scatterMax);

			// The int overload of Random.Range excludes its maximum, so any index it returns is
			// valid for Oblako.
			GameObject _Obl = Instantiate(Oblako[Random.Range(0, Oblako.Length)]);
			_Obl.transform.position = pos;
			_Obl.GetComponent<OblakoSkript>().OblakoSpeed = OblSpeed;

		}
	}
}
