/*
 * Drives the player character. Each Update probes the ground below, plays footsteps, reacts to
 * hits, checks for a loss by lives or by falling, ticks the skill and invincibility timers, then
 * copies player_speed into the body's horizontal velocity and decays it. Run, Brake, Jump and the
 * skills are public and change player_speed or spend sp. The static fields are shared: needles and
 * the boss lower life, coins add to coin, and the dash board sets player_speed. Damage detects a
 * hit only by life no longer matching life_check.
 */
using UnityEngine;

public class Char_move : MonoBehaviour {
	public static bool ready;
	public static float player_speed;
	public float jumpPower;
	public static int coin;
	/// <summary>
	/// Stays 0 while playing; Update sets 2 when lives run out and 3 on a fall below y -33, and
	/// from 2 up the next Update loads a scene.
	/// </summary>
	public static int finish;
	private float falling;
	public static int life;
	private int life_check;
	/// <summary>
	/// Knockback timer: 30 after a hit, counts down to 1 and holds there until landing; any nonzero
	/// value blocks Run, Jump, Brake and both public skills.
	/// </summary>
	private int  damage_count;
	/// <summary>
	/// -1 means the player can be hurt; the needles and the boss check it before lowering life.
	/// </summary>
	public static int invincible_count;
	public int sp;

	private float alpha;
	private bool flashing;

	SpriteRenderer spRenderer;

	AudioSource run_slow;
	AudioSource jump;
	AudioSource brake;
	private int brake_count;
	AudioSource run_fast;
	private float se_count;

	private bool hi_speed;

	private bool skill_using;
	private int skill_time;
	private int hook_count;

	public int ground;
	public LayerMask groundLayer;
	public LayerMask uphillLayer;
	public LayerMask downhillLayer;

	private Rigidbody2D rigidbody2D;

	public status status;

	public Animation anim;
	private float anime_speed;

	private float[] hook =new float[4];

	void Start () {
		rigidbody2D = GetComponent <Rigidbody2D> ();
		spRenderer = GetComponent<SpriteRenderer> ();
		AudioSource[] audios = GetComponents<AudioSource> ();
		run_slow = audios [0];
		jump = audios [1];
		brake = audios [2];
		run_fast = audios [3];
		ready = false;
		Time.timeScale = 1;
		finish = 0;
		coin = 0;
		player_speed = 0;
		jumpPower = 700f;
		life = 3;
		this.life_check = 3;
		this.damage_count = 0;
		invincible_count = -1;
		this.sp = 100;
		this.alpha =1.0f;
		this.flashing = false;
		this.ground = 1;
		this.skill_using = false;
		this.skill_time = 0;
		this.hi_speed = false;
		this.brake_count = 10;
		this.hook [0] = 0f;
		this.hook [1] = 0.1f;
		this.hook_count = 10;
	}

	void Update () {
		Ground ();
		if (ground > 0) {
			Run_se ();
		}
		Damage ();
		if (this.ground == 0) {
			Hook ();
		}
		if (finish == 0) {
			// Waiting for damage_count to clear lets the final knockback land before the loss is
			// declared.
			if (life < 1 && this.damage_count == 0) {
				finish = 2;
			}
			Vector3 cha_p = gameObject.transform.position;
			falling = cha_p.y;
			if (falling < -33) {
				finish = 3;
			}
		}//	final if
		else if (finish >= 2) {
			GameOver ();
		}

		if (status.character_num == 1 && this.skill_using) {
			Skill_1_time ();
		}

		if (invincible_count > -1) {
			Invincible_count ();
		}

		// Only x is overridden, so jump and knockback lift stay under physics; Deceleration then
		// adjusts the speed used on the next frame.
		rigidbody2D.velocity = new Vector2 (player_speed, rigidbody2D.velocity.y);
		Deceleration ();
	}

	public void Run () {
		if (ready && finish == 0 && damage_count == 0) {
			switch (this.ground) {
			case 1:
			case 2:
				// Example: 29.4 becomes 29.8, then snaps to 30; speeds already above the cap, such
				// as the dash board's 60, are left alone.
				if (player_speed < 29.6f) {
					player_speed += 0.4f;
				} else if (player_speed < 30.0f) {
					player_speed = 30.0f;
				}//	speed if

				break;
			case 3:
				if (player_speed < 48) {
					player_speed += 1f;
				} else if (player_speed < 50) {
						player_speed = 50;
				}//if	speed
				break;
			}//ground switch
		}
	}
	private void Run_se() {
		// Steps come faster at higher speed: at 20 the clip plays every 11th frame, since 11 × 20
		// = 220 is the first sum above 200.
		se_count += player_speed;
		if (se_count > 200) {
			if (player_speed > 24) {
				run_fast.PlayOneShot (run_fast.clip);
			} 
			run_slow.PlayOneShot (run_slow.clip);
			this.se_count = 0;
		}
	}

	public void Brake () {
		if (this.ground > 0 && this.damage_count == 0 && player_speed > 2) {
			// The first brake sound follows 10 silent calls, then one plays on every sixth call
			// because brake_count restarts at 5.
			if (brake_count > 0) {
				this.brake_count--;
			} else {
				brake.PlayOneShot (brake.clip);
				this.brake_count = 5;
			}
			if (player_speed > 0) {
				player_speed -= 0.1f;
			} else {
				player_speed = 0;
			}
		}
	}

	public void Jump () {
		if (ready && finish == 0 && this.ground > 0 && this.damage_count == 0) {
			rigidbody2D.AddForce (Vector2.up * jumpPower);
			jump.PlayOneShot (jump.clip);
			this.ground = 0;
		}
	}

	void Deceleration () {
		if (player_speed > 0) {
			if (finish == 2) {
				player_speed -= 0.5f;
			} else {
				// Ground 3 has no case, so downhill running keeps its speed.
				switch (this.ground) {
				case 0:
					player_speed -=  0.05f;
					break;
				case 1:
					if (player_speed > 35) {
						player_speed -= 0.15f;
					} else if (player_speed > 16) {
						player_speed -= 0.1f;
					} else {
						player_speed -= 0.1f;
					}
					break;
				case 2:
					if(player_speed < 16){
						player_speed -= 0.3f;
					}else {
						player_speed -= 0.7f;
					}
					break;
				}
			}
		} else {
			// Knockback's negative speed survives while damage_count is nonzero, sliding the
			// player back; after that it is cleared once grounded.
			if (this.ground > 0 && this.damage_count == 0) {
				player_speed = 0;
			}
		}
	}

	void Damage () {
		if (life != this.life_check) {
			if (status.character_num == 3 && this.sp >= 30) {
				Skill_3 ();
			} else {
				rigidbody2D.velocity = Vector2.up * 8f;
				player_speed = -5f;
				this.damage_count = 30;
				this.life_check = life;
			}
		}
		if (this.damage_count > 1) {
			this.damage_count--;
		}
		// Landing after knockback turns damage_count into 120 frames of invincibility.
		if (this.damage_count == 1 && this.ground > 0) {
			invincible_count = 120;
			this.damage_count = 0;
		}
	}

	void Invincible_count () {
		if (invincible_count > 0) {
			if (this.alpha >= 1) {
				this.flashing = false;
			}
			if (this.alpha <= 0) {
				this.flashing = true;
			}
			if (this.flashing) {
				this.alpha += 0.1f;
			} else {
				this.alpha -= 0.1f;
			}
			invincible_count--;
			Color color = spRenderer.color;
			color.a = this.alpha;
			spRenderer.color = color;
		} else {
			this.alpha = 1;
			Color color = spRenderer.color;
			color.a = this.alpha;
			spRenderer.color = color;
			invincible_count = -1;
		}
	}

	void Ground () {
		if (Physics2D.Linecast (transform.position, transform.position - transform.up * 1.2f, groundLayer)) {
			this.ground = 1;
		} else if (Physics2D.Linecast (transform.position, transform.position - transform.up * 1.2f, uphillLayer)) {
			this.ground = 2;
		} else if (Physics2D.Linecast (transform.position, transform.position - transform.up * 1.2f, downhillLayer)) {
			this.ground = 3;
		} else {
			this.ground = 0;
		}
		if (this.ground > 0 && status.character_num == 2) {
			this.skill_using = false;
		}
	}

	/// <summary>
	/// Airborne stall check: after hook_count counts down from 10 it alternates between 1 and 0,
	/// sampling position on one frame and comparing on the next; identical positions with speed
	/// above 0.5 set the speed to zero.
	/// </summary>
	void Hook () {
		if (this.hook_count >= 1) {
			Vector3 cha_p = gameObject.transform.position;
			this.hook [0] = cha_p.x;
			this.hook [2] = cha_p.y;
		} else if (this.hook_count <= 0) {
			Vector3 cha_p = gameObject.transform.position;
			this.hook [1] = cha_p.x;
			this.hook [3] = cha_p.y;
			if (hook [0] == hook [1] && hook [2] == hook [3] && player_speed > 0.5f) {
				player_speed = 0;
			}
			this.hook_count = 2;
		}
		this.hook_count--;
	}

	public float Get_Speed () {
		return player_speed;
	}

	public int Sp_amount () {
		return this.sp;
	}

	public int Get_Ground () {
		return this.ground;
	}

	public int Finish () {
		return finish;
	}

	void GameOver () {
		switch (status.stage_num) {
		case 0:
			Application.LoadLevel ("scene/choose/Choose_your_character");
			break;
		case 1:
			Application.LoadLevel ("scene/main/stage1_1");
			break;
		case 2:
			Application.LoadLevel ("scene/main/stage1_2");
			break;
		case 3:
			Application.LoadLevel ("scene/choose/Choose_your_character");
			break;
		}
	}

	//スキル1 [グルタッチ] skill1 //
	public bool Skill_1_dat(){
		return this.skill_using;
	}

	public void Skill_1 () {
		if (!this.skill_using && this.sp >= 60 && this.damage_count == 0) {
			this.sp -= 60;
			Time.timeScale = 0.5f;
			this.skill_time = 300;
			this.skill_using = true;
		}
	}

	private void Skill_1_time () {
		// Timeline: 180 frames at 0.5, 60 frames adding 0.002 (to 0.62), 60 frames adding 0.005
		// (to about 0.92), then a snap to 1.
		if (this.skill_time > 120) {
			this.skill_time--;
		} else if (skill_time > 60) {
			Time.timeScale += 0.002f;
			this.skill_time--;
		} else if (skill_time > 0) {
			Time.timeScale += 0.005f;
			this.skill_time--;
		}
		if (this.skill_time <= 0) {
			Time.timeScale = 1;
			this.skill_time = 0;
			this.skill_using = false;
		}
	}

	//スキル2 [ラビラビ] bb - skill2 //
	public void Skill_2 () {
		if (!this.skill_using && this.sp >= 20 && this.damage_count == 0) {
			rigidbody2D.velocity = Vector2.up * 14;
			jump.PlayOneShot (jump.clip);
			this.sp -= 20;
			this.skill_using = true;
		}
	}

	//スキル3 [キングドラム] bm - skill3　//
	private void Skill_3 () {
		// Cancels the hit by restoring life to life_check, at a cost of 30 sp and 8 speed, with an
		// upward push.
		rigidbody2D.AddForce (Vector2.up * 200f);
		player_speed -= 8f;
		this.sp -= 30;
		life = this.life_check;
	}
}//class Char_move
