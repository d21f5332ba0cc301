using UnityEngine;

public class dash_board : MonoBehaviour {
	public Char_move Char_move;
	bool flag;
	AudioSource dash;

	// Use this for initialization
	void Start () {
		this.flag = false;
		AudioSource[] audios = GetComponents<AudioSource> ();
		dash = audios [0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D c) {
		// flag makes each board fire once. Speed 60 is above Run's caps, so running adds nothing
		// until friction brings it down.
		if (c.tag == "Player" && !flag) {
			flag = true;
			dash.PlayOneShot (dash.clip);
			Char_move.player_speed = 60.0f;
		}
	}
}
