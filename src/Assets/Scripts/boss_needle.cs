/*
 * Needle fired by the boss: when it touches the player while invincible_count is negative, it
 * lowers Char_move.life, drops its collider, raises gravity and flies off spinning for 90 frames
 * before it is destroyed.
 */
using UnityEngine;

public class boss_needle : MonoBehaviour {
	public Char_move Char_move;
	private BoxCollider2D box;

	private bool hit;
	private int invincible;
	private int count;
	private bool app;

	private int style_;

	AudioSource damage;

	void Start () {
		AudioSource[] audios = GetComponents<AudioSource> ();
		damage = audios [0];

		box = GetComponent <BoxCollider2D> ();
		this.hit = false;
		this.invincible = 0;
		this.count = 0;
		this.app = false;
	}
	
	void Update () {
		if (hit) {
			if (count < 90) {
				Vector3 S_p = gameObject.transform.position;
				S_p.x += 0.8f;
				S_p.y += 0.5f;
				gameObject.transform.position = S_p;
				gameObject.transform.Rotate (new Vector3 (0, 0, 30f));
				count++;
			} else {
				Destroy (gameObject);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D c) {
		invincible = Char_move.invincible_count;
		if (c.tag == "Player" && !hit && invincible < 0) {
			Char_move.life--;
			damage.PlayOneShot (damage.clip);
			Destroy (box);
			Rigidbody2D rigid = GetComponent <Rigidbody2D> ();
			rigid.gravityScale = 16f;
			hit = true;
		}
	}

	void OnBecameVisible () {
		if (!this.app) {
			this.app = true;
		}
	}

	/// <summary>
	/// Destroyed on leaving every camera's view, but only after it has been seen, as tracked by
	/// app.
	/// </summary>
	void OnBecameInvisible () {
		if (this.app) {
			Destroy (gameObject);
		}
	}
}
