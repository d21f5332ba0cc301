/*
 * Scrolls two mountain sprites left at a quarter of the player's speed each frame and wraps each
 * one forward by 1600 once its local x passes -800, so the pair repeats without end, while their
 * height follows the player, inverted and scaled.
 */
using UnityEngine;

public class back_ground_mountain : MonoBehaviour {

    private Char_move Char_move;
    public GameObject mountain_1;
    public GameObject mountain_2;
    public GameObject Player;
    // Use this for initialization
    void Start () {
        mountain_1 = GameObject.Find("mountain1");
        mountain_2 = GameObject.Find("mountain2");
        Player = GameObject.Find("Char");
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 player_pos = Player.transform.position;
        Vector3 pos_1 = mountain_1.transform.localPosition;
        pos_1.x -= Char_move.player_speed * 0.25f;
        // The height tracks the player inverted: a player y of 2 gives 2 * -5 - 100 = -110.
        pos_1.y = player_pos.y * -5 - 100;
        if (pos_1.x < -800)
        {
            pos_1.x += 1600;
        }
        mountain_1.transform.localPosition = pos_1;

        Vector3 pos_2 = mountain_2.transform.localPosition;
        pos_2.x -= Char_move.player_speed * 0.25f;
        pos_2.y = player_pos.y * -5 - 100;
        if (pos_2.x < -800)
        {
            pos_2.x += 1600;
        }
        mountain_2.transform.localPosition = pos_2;
	}
}
