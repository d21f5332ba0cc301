/*
 * Runs a boss as a state machine on style, which Update dispatches every frame. It drops to y 2.4,
 * waits for Char_move.ready, then paces the player and fires needle prefabs. When the player
 * touches it in a moving state (2, 5, 11), OnTriggerEnter2D starts a knockback spin that leads
 * into the next phase. After the second knockback comes a counterattack (styles 7–10) in which
 * contact lowers Char_move.life. After the third, the boss sinks until the character select scene
 * loads.
 */
using UnityEngine;

public class boss_1_move : MonoBehaviour {
	public Char_move Char_move;
	public GameObject Player;
	public GameObject needle;
	private GameObject shell;
	public ParticleSystem damage_fire;
	public ParticleSystem down_fire;

	private SpriteRenderer MainSpriteRenderer;
	public Sprite normal;
	public Sprite red;

	private SpriteRenderer spRenderer;

	private bool hit;
	private int invincible;
	private int se_count;

	private int atk_count;
	private int style;

	//スポナーからのオフセット
	private float start_x;
	/// <summary>
	/// In code these hold boss-minus-player offsets taken at a hit; the hit, counter and down
	/// states place the boss at player x plus start_x plus move_x, so it travels with the player.
	/// </summary>
	private float start_y;
	//オフセットをどれくらい移動したか
	private float move_x;
	private float move_y;
	//ダメージを受けてからの回転する大きさ
	private float roll;
	//ダメージを受けてからの回転開始から戻るまでのカウント	-1は何もしてない
	private int roll_count;
	//移動に使う足し算
	private float acc_x;
	private float acc_y;

	private bool upper;

	AudioSource hit_atk ;
	AudioSource damage;
	AudioSource shot;

	void Start () {
		MainSpriteRenderer = this.gameObject.GetComponent<SpriteRenderer> ();
		AudioSource[] audios = GetComponents<AudioSource> ();
		hit_atk = audios [0];
		damage = audios [1];
		shot = audios [2];

		// Player is found here by the name "Char", overriding the Inspector field; damage_fire
		// also comes from a scene object, while down_fire is this object's own particle system.
		Player = GameObject.Find ("Char");
		down_fire = GetComponent <ParticleSystem> ();
		damage_fire = GameObject.Find ("damage_fire").GetComponent <ParticleSystem> ();

		spRenderer = GetComponent<SpriteRenderer> ();
		shell = null;

		hit = false;
		invincible = 0;
		se_count = 0;
		style = 0;

		move_x = 0.0f;
		move_y = 0.0f;
		acc_x = 0.0f;
		acc_y = 0.0f;
		upper = true;
		atk_count = 180;

		roll = 0;
		roll_count = -1;
	}

	void Update () {
		// Styles 7 to 10 share Boss_Counter, which branches on style itself.
		switch(style){
		case 0:
			Entry ();
			break;
		case 1:
			Wait_Ready ();
			break;
		case 2:
			Boss_Move ();
			break;
		case 3:
			Boss_Hit_1 ();
			break;
		case 4:
			Boss_Ready_2 ();
			break;
		case 5:
			Boss_Move_2 ();
			break;
		case 6:
			Boss_Hit_2 ();
			break;
		case 7:
		case 8:
		case 9:
		case 10:
			Boss_Counter ();
			break;
		case 11:
			Boss_Move_3 ();
			break;
		case 12:
			Boss_Hit_3 ();
			break;
		case 13:
			Boss_Down ();
			break;
		}
	}

	void OnTriggerEnter2D(Collider2D c) {
		invincible = Char_move.invincible_count;
		if (c.tag == "Player") {
			Color color = spRenderer.color;
			// Contact in a moving state counts as the player hitting the boss: each case resets
			// the shot timer and tint, starts a -30 roll and moves to the matching knockback
			// state.
			if (this.style == 2) {
				atk_count = 180;
				hit_atk.PlayOneShot(hit_atk.clip);
				Vector3 self_p = gameObject.transform.position;
				Vector3 p_p = Player.gameObject.transform.position;
				this.start_x = self_p.x - p_p.x;
				this.acc_x = 0.38f;
				this.move_x = 0.0f;
				this.roll = -30f;
				this.roll_count = -1;
				color.g = 1.0f;
				color.b = 1.0f;
				spRenderer.color = color;
				this.style = 3;
			}
			if (this.style == 5) {
				atk_count = 180;
				hit_atk.PlayOneShot(hit_atk.clip);
				Vector3 self_p = gameObject.transform.position;
				Vector3 p_p = Player.gameObject.transform.position;
				this.start_x = self_p.x - p_p.x;
				this.start_y = self_p.y - p_p.y;
				this.acc_x = 0.38f;
				this.acc_y = 0f; 
				this.move_x = 0.0f;
				this.move_y = 0.0f;
				this.roll = -30f;
				this.roll_count = -1;
				color.g = 1.0f;
				color.b = 1.0f;
				spRenderer.color = color;
				damage_fire.Play();
				this.style = 6;
			}
			if (this.style == 11) {
				atk_count = 180;
				hit_atk.PlayOneShot(hit_atk.clip);
				Vector3 self_p = gameObject.transform.position;
				Vector3 p_p = Player.gameObject.transform.position;
				this.start_x = self_p.x - p_p.x;
				this.start_y = self_p.y - p_p.y;
				this.acc_x = 0.38f;
				this.acc_y = 0f;
				this.move_x = 0.0f;
				this.move_y = 0.0f;
				this.roll = -30f;
				this.roll_count = -1;
				color.g = 1.0f;
				color.b = 1.0f;
				spRenderer.color = color;
				this.style = 12;
			}
			// In the counter states contact hurts the player instead; hit is never cleared
			// afterwards, so this happens at most once.
			if (this.style == 9 || this.style == 10) {
				if (!hit && invincible < 0) {
					Char_move.life--;
					damage.PlayOneShot(damage.clip);
					hit = true;
				}
			}
		}
	}

	void Entry () {
		Vector3 S_p = gameObject.transform.position;
		if (S_p.y > 2.4f) {
			S_p.y -= 0.03f;
			gameObject.transform.position = S_p;
		} else {
			this.style = 1;
		}
	}

	void Wait_Ready () {
		if (Char_move.ready) {
			this.style = 2;
		}
	}

	void Boss_Move () {
		Vector3 S_p = gameObject.transform.position;
		Vector3 P_p = Player.gameObject.transform.position;
		// acc_x settles at 0.4: lower values climb by 0.1 and higher ones fall by 0.01 per frame.
		// A player more than 5 units ahead forces 1.2, which then takes about 70 frames to ease
		// back down.
		if (acc_x < 0.4f) {
			acc_x += 0.1f;
		} else if (acc_x > 0.5f) {
			acc_x -= 0.01f;
		} else {
			acc_x = 0.4f;
		}
		if (P_p.x - S_p.x > 5) {
			this.acc_x = 1.2f;
		}
		// The boss advances only while it is less than 40 units ahead; scaling by Time.timeScale
		// means Skill_1's slowdown slows it too.
		if (S_p.x - P_p.x < 40.0f) {
			S_p.x = S_p.x + this.acc_x * Time.timeScale;
			gameObject.transform.position = S_p;
			Color color = spRenderer.color;
			// Shooting is armed only while the player is less than 3 units ahead of the boss or
			// behind it: atk_count runs 180 frames, then a needle spawns at the boss and the count
			// restarts.
			if (P_p.x - S_p.x < 3.0f) {
				if (this.atk_count > 0) {
					this.atk_count--;
				} else {
					shot.PlayOneShot (shot.clip);
					color.g = 1.0f;
					color.b = 1.0f;
					spRenderer.color = color;
					shell = Instantiate (needle, gameObject.transform.position, Quaternion.identity);
					this.atk_count = 180;
				}
			} 
			// During the 39 frames before a shot, green and blue drop by 0.1 per frame, tinting
			// the sprite red; the shot restores white.
			if(atk_count < 40 && atk_count != 0) {
				color.g -= 0.1f;
				color.b -= 0.1f;
				spRenderer.color = color;
			}
		}
	}

	void Boss_Hit_1 () {
		// acc_x falls from 0.38 by 0.005 per frame, so over about 76 frames the boss drifts
		// roughly 14 units ahead of the player.
		if (this.acc_x > 0.0f) {
			this.acc_x -= 0.005f;
		} else {
			this.acc_x = 0.0f;
		}
		move_x += acc_x;
		Vector3 S_p = gameObject.transform.position;
		S_p.x = Player.transform.position.x + start_x + this.move_x;
		gameObject.transform.position = S_p;
		// The spin starts at 30 degrees per frame and slows by 0.3 each frame, so it lasts about
		// 100 frames, then holds for 20 before the rotation resets and the next state begins.
		if (this.roll_count == -1) {
			if (this.roll < 0) {
				this.roll += 0.3f;
				gameObject.transform.Rotate (new Vector3 (0, 0, roll));
			} else {
				this.roll = 0;
				this.roll_count = 20;
			}
		} else if (this.roll_count > 0) {
			this.roll_count--;
		} else {
			gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
			this.acc_x = 0.4f;
			this.style = 4;
		}
	}

	void Boss_Ready_2 () {
		Vector3 S_p = gameObject.transform.position;
		Vector3 P_p = Player.gameObject.transform.position;
		// Runs ahead at 1 unit per frame until it is 40 units from the player, then resets its
		// height for the second phase.
		if (Mathf.Abs(S_p.x - P_p.x) < 40.0f) {
			S_p.x = S_p.x + 1.0f * Time.timeScale;
			gameObject.transform.position = S_p;
		} else {
			S_p.y = 2.4f;
			gameObject.transform.position = S_p;
			this.style = 5;
		}
	}

	void Boss_Move_2 () {
		Vector3 S_p = gameObject.transform.position;
		Vector3 P_p = Player.gameObject.transform.position;
		if (acc_x < 0.4f) {
			acc_x += 0.1f;
		} else if (acc_x > 0.5f) {
			acc_x -= 0.01f;
		} else {
			acc_x = 0.4f;
		}
		if (P_p.x - S_p.x > 5) {
			this.acc_x = 1.2f;
		}
		// acc_y swings between about -0.1 and 0.1 in 0.005 steps, and adding it to y each frame
		// bobs the boss; unlike x, this step is not scaled by Time.timeScale.
		if (this.upper) {
			if (this.acc_y < 0.1f) {
				this.acc_y += 0.005f;
			} else {
				this.upper = false;
			}
		} else {
			if (this.acc_y > -0.1f) {
				this.acc_y -= 0.005f;
			} else {
				this.upper = true;
			}
		}
		if (S_p.x - P_p.x < 40.0f) {
			S_p.x = S_p.x + this.acc_x * Time.timeScale;
			S_p.y = S_p.y + this.acc_y;
			gameObject.transform.position = S_p;
			Color color = spRenderer.color;
			if (P_p.x - S_p.x < 3.0f) {
				if (this.atk_count > 0) {
					this.atk_count--;
				} else {
					shot.PlayOneShot (shot.clip);
					color.g = 1.0f;
					color.b = 1.0f;
					spRenderer.color = color;
					shell = Instantiate (needle, gameObject.transform.position, Quaternion.identity);
					this.atk_count = 180;
				}
			} 
			if(atk_count < 40 && atk_count != 0) {
				color.g -= 0.1f;
				color.b -= 0.1f;
				spRenderer.color = color;
			}
		}
	}

	void Boss_Hit_2 () {
		if (this.acc_x > 0.0f) {
			this.acc_x -= 0.005f;
		} else {
			this.acc_x = 0.0f;
		}
		move_x += acc_x;
		Vector3 S_p = gameObject.transform.position;
		S_p.x = Player.transform.position.x + start_x + this.move_x;
		gameObject.transform.position = S_p;
		if (this.roll_count == -1) {
			if (this.roll < 0) {
				this.roll += 0.3f;
				gameObject.transform.Rotate (new Vector3 (0, 0, roll));
			} else {
				this.roll = 0;
				this.roll_count = 20;
			}
		} else if (this.roll_count > 0) {
			this.roll_count--;
		} else {
			gameObject.transform.eulerAngles = new Vector3 (0, 0, 0);
			this.acc_x = 0.4f;
			// The red sprite marks the counter, and start_x is rebased on the current offset so
			// the counterattack starts from where the boss is.
			MainSpriteRenderer.sprite = red;
			S_p = gameObject.transform.position;
			Vector3 P_p = Player.gameObject.transform.position;
			this.start_x = S_p.x - P_p.x;
			acc_x = 0f;
			move_x = 0f;
			this.style = 7;
		}
	}

	void Boss_Counter () {
		Vector3 S_p = gameObject.transform.position;
		Vector3 P_p = Player.gameObject.transform.position;
		// Each case changes only S_p.y or move_x; x is always rebuilt from the player below, and
		// any y change is written there too.
		switch (this.style) {
		case 7:
			// Style 7 sinks to y -0.4; style 8 pulls ahead, adding 0.05 to acc_x each frame until
			// it reaches about 0.5.
			if (S_p.y > -0.4f) {
				S_p.y -= 0.05f;
			} else {
				this.style = 8;
			}
			break;
		case 8:
			if (acc_x < 0.5f) {
				acc_x += 0.05f;
				move_x += acc_x;
			} else {
				this.style = 9;
			}
			break;
		case 9:
			// Style 9 slows by 0.02 per frame until acc_x turns negative and the boss drops back;
			// once it is 16 units behind the player it jumps to y 3.
			if (P_p.x - S_p.x < 16.0f) {
				acc_x -= 0.02f;
				move_x += acc_x;
			} else {
				S_p.y = 3.0f;
				this.style = 10;
			}
			break;
		case 10:
			// Style 10 gains 0.3 per frame on the player until it is 40 units ahead, then returns
			// to the normal sprite at y 2.4 for the last phase.
			if (S_p.x - P_p.x < 40.0f) {
				move_x += 0.3f;
			} else {
				MainSpriteRenderer.sprite = normal;
				S_p.y = 2.4f;
				gameObject.transform.position = S_p;
				this.style = 11;
			}
			break;
		}
		S_p.x = P_p.x + start_x + move_x;
		gameObject.transform.position = S_p;
	}

	void Boss_Move_3 () {
		Vector3 S_p = gameObject.transform.position;
		Vector3 P_p = Player.gameObject.transform.position;
		if (acc_x < 0.4f) {
			acc_x += 0.1f;
		} else if (acc_x > 0.5f) {
			acc_x -= 0.01f;
		} else {
			acc_x = 0.4f;
		}
		if (P_p.x - S_p.x > 5) {
			this.acc_x = 1.2f;
		}
		if (this.upper) {
			if (this.acc_y < 0.1f) {
				this.acc_y += 0.005f;
			} else {
				this.upper = false;
			}
		} else {
			if (this.acc_y > -0.1f) {
				this.acc_y -= 0.005f;
			} else {
				this.upper = true;
			}
		}
		if (S_p.x - P_p.x < 40.0f) {
			S_p.x = S_p.x + this.acc_x * Time.timeScale;
			S_p.y = S_p.y + this.acc_y;
			gameObject.transform.position = S_p;
			Color color = spRenderer.color;
			if (P_p.x - S_p.x < 3.0f) {
				if (this.atk_count > 0) {
					// The third phase fires a burst of three needles at counts 9, 5 and 1 and then
					// restarts at 200; the red tint covers counts 39 down to 11, and each shot
					// restores white.
					if (this.atk_count == 9 || this.atk_count == 5 || this.atk_count == 1) {
						shot.PlayOneShot (shot.clip);
						color.g = 1.0f;
						color.b = 1.0f;
						spRenderer.color = color;
						shell = Instantiate (needle, gameObject.transform.position, Quaternion.identity);
					}
					this.atk_count--;
				} else {
					this.atk_count = 200;
				}
			} 
			if(atk_count < 40 && atk_count > 10) {
				color.g -= 0.1f;
				color.b -= 0.1f;
				spRenderer.color = color;
			}
		}
	}

	void Boss_Hit_3 () {
		if (this.acc_x > 0.0f) {
			this.acc_x -= 0.005f;
		} else {
			this.acc_x = 0.0f;
		}
		move_x += acc_x;
		Vector3 S_p = gameObject.transform.position;
		S_p.x = Player.transform.position.x + start_x + this.move_x;
		gameObject.transform.position = S_p;
		if (this.roll_count == -1) {
			if (this.roll < 0) {
				this.roll += 0.3f;
				gameObject.transform.Rotate (new Vector3 (0, 0, roll));
			} else {
				this.roll = 0;
				this.roll_count = 20;
			}
		} else if (this.roll_count > 0) {
			this.roll_count--;
		} else {
			MainSpriteRenderer.sprite = normal;
			S_p = gameObject.transform.position;
			Vector3 P_p = Player.gameObject.transform.position;
			this.start_x = S_p.x - P_p.x;
			this.acc_x = 0f;
			this.move_x = 0f;
			this.style = 13;
		}
	}

	void Boss_Down () {
		// Follows the player at a frozen offset while sinking 0.02 per frame; below y -4 the
		// character select scene loads.
		down_fire.Play (true);
		Vector3 S_p = gameObject.transform.position;
		S_p.x = Player.transform.position.x + start_x + this.move_x;
		S_p.y -= 0.02f;
		gameObject.transform.position = S_p;
		if (S_p.y < -4f) {
			Application.LoadLevel ("scene/choose/Choose_your_character");
		}
		// The impact sound repeats every 31 frames: at 0 it plays and sets 30, which counts back
		// down to 0.
		if (this.se_count <= 0) {
			hit_atk.PlayOneShot (hit_atk.clip);
			this.se_count = 30;
		} else {
			this.se_count--;
		}
	}

	public int Style_Get () {
		return this.style;
	}

}//end boss_1_move
