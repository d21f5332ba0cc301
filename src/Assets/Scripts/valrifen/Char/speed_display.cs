using UnityEngine;
using UnityEngine.UI;

public class speed_display : MonoBehaviour {

    private float box;
    private int speed;
    public Char_move Char_move;
    public Text speed_text;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        box = Char_move.player_speed * 2;
        box = Mathf.Floor(box);
        if (box > 0.0f)
        {
            speed_text.text = box.ToString();
        }
        else
        {
            speed_text.text = "0";
        }
    }
}
