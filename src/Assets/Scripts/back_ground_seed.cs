/*
 * Scrolls the two sprites named seed1 and seed2 left at 0.6 times the player's speed, the fastest
 * of the layers, wrapping each by 1600 past -800, and moves them vertically against the player
 * more strongly than the mountains.
 */
using UnityEngine;

public class back_ground_seed : MonoBehaviour {

    private Char_move Char_move;
    public GameObject seed_1;
    public GameObject seed_2;
    public GameObject Player;
    // Use this for initialization
    void Start () {
        seed_1 = GameObject.Find("seed1");
        seed_2 = GameObject.Find("seed2");
        Player = GameObject.Find("Char");
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 player_pos = Player.transform.position;
        Vector3 pos_1 = seed_1.transform.localPosition;
        pos_1.x -= Char_move.player_speed * 0.6f;
        // A player y of 1 gives 1 * -20 - 60 = -80; the factor of -20 moves this layer four times
        // as far as the mountains per unit of player height.
        pos_1.y = player_pos.y*-20-60;
        if (pos_1.x < -800)
        {
            pos_1.x += 1600;
        }
        seed_1.transform.localPosition = pos_1;

        Vector3 pos_2 = seed_2.transform.localPosition;
        pos_2.x -= Char_move.player_speed * 0.6f;
        pos_2.y = player_pos.y*-20-60;
        if (pos_2.x < -800)
        {
            pos_2.x += 1600;
        }
        seed_2.transform.localPosition = pos_2;
	}
}
