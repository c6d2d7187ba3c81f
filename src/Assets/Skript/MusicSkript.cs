using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicSkript : MonoBehaviour {

	AudioSource source;//для того что бы создать переменную аудио соурса

	public AudioClip[] music;

	private int m = 1;
	// Use this for initialization
	void Start () {
		source = GetComponent<AudioSource> ();
		source.loop = false;
		source.playOnAwake = true;
		// The first clip plays at start, and Update then continues from index 1.
		source.clip = music[0];
		source.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		if (source.isPlaying == false) 
		{
						source.clip = music [m];
						source.Play ();
						m++;
		}
		// The index wraps so the playlist starts again from the first clip.
		if (m >= music.Length) 
		{
			m = 0;
		}
	}
}
