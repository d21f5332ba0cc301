/*
 * Picks the portrait sprite once at start from status.character_num: 1 bunny, 2 jet, 3 muscle; any
 * other value keeps the Image's current sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class char_face : MonoBehaviour {
	private status status;
	private Image image;

	public Sprite bunny;
	public Sprite jet;
	public Sprite muscle;

	void Start () {
		this.image = gameObject.GetComponent<Image> ();
		switch (status.character_num) {
		case 1:
			image.sprite = bunny;
			break;
		case 2:
			image.sprite = jet;
			break;
		case 3:
			image.sprite = muscle;
			break;
		}
	}

	void Update () {
	
	}
}
