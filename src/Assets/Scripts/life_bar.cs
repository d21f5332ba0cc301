/*
 * Darkens HUD train icons as Char_move.life falls: each frame it compares the shared life with the
 * count already shown and blacks out the images between them.
 */
using UnityEngine;
using UnityEngine.UI;

public class life_bar : MonoBehaviour {
	public Char_move Char_move;
	public GameObject[] Train;

	private int life_num;
	private int life_check;

	public Image[] image = new Image[3];

	void Start () {
		image [0] = Train [0].GetComponent <Image> ();
		image [1] = Train [1].GetComponent <Image> ();
		image [2] = Train [2].GetComponent <Image> ();
		this.life_num = 3;
		this.life_check = 3;
	}
	
	void Update () {
		this.life_check = Char_move.life;
		if (life_num > Char_move.life && life_check >= 0) {
			// Going from 3 to 1 darkens image[2] and image[1]; the >= 0 guard keeps the index
			// non-negative.
			for (int i = life_num; i > life_check; i--) {
				Color color = image [i - 1].color;
				color.r = 0;
				color.g = 0;
				color.b = 0;
				image [i - 1].color = color;
			}
			this.life_num = life_check;
		}
	}
}
