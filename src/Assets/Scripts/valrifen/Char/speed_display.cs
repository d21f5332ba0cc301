using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the character's player_speed doubled and rounded down as text. For example, 12.7 shows as
/// 25. Zero or negative results show as 0.
/// </summary>
public class speed_display : MonoBehaviour {

    private float shown_speed;
    private int speed;
    public Char_move Char_move;
    public Text speed_text;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        shown_speed = Char_move.player_speed * 2;
        shown_speed = Mathf.Floor(shown_speed);
        if (shown_speed > 0.0f)
        {
            speed_text.text = shown_speed.ToString();
        }
        else
        {
            speed_text.text = "0";
        }
    }
}
