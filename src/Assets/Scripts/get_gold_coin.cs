/*
 * Coin pickup: the first Player contact adds 50 to the shared Char_move.coin and plays its sound;
 * alpha 0 hides it through Update, and get blocks repeat pickups.
 */
using UnityEngine;

public class get_gold_coin : MonoBehaviour {
	public Char_move Char_move;
	private bool get;
	private float alpha;
	SpriteRenderer spRenderer;
	AudioSource coin;

	void Start () {
		spRenderer = GetComponent <SpriteRenderer> ();
		AudioSource[] audios = GetComponents<AudioSource> ();
		coin = audios [0];
		this.alpha = 1.0f;
		this.get = false;
	}

	void Update () {
		Color color = spRenderer.color;
		color.a = this.alpha;
		spRenderer.color = color;
	}

	void OnTriggerEnter2D(Collider2D c) {
		if (c.tag == "Player" && !this.get) {
			Char_move.coin += 50;
			coin.PlayOneShot (coin.clip);
			this.alpha = 0.0f;
			this.get = true;
		}
	}
}
