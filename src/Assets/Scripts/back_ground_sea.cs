/*
 * Scrolls two sea sprites left at 0.02 times the player's speed, the slowest of the background
 * layers, and wraps each forward by 1600 when its local x drops below -800; unlike the other
 * layers it has no vertical tracking.
 */
using UnityEngine;

public class back_ground_sea : MonoBehaviour {

    private Char_move Char_move;
    public GameObject sea_1;
    public GameObject sea_2;
    // Use this for initialization
    void Start () {
        sea_1 = GameObject.Find("sea1");
        sea_2 = GameObject.Find("sea2");
    }
	
	// Update is called once per frame
	void Update () {
        Vector3 pos_1 = sea_1.transform.localPosition;
        pos_1.x -= Char_move.player_speed * 0.02f;
        // For example, an x of -801 becomes 799.
        if (pos_1.x < -800)
        {
            pos_1.x += 1600;
        }
        sea_1.transform.localPosition = pos_1;

        Vector3 pos_2 = sea_2.transform.localPosition;
        pos_2.x -= Char_move.player_speed * 0.02f;
        if (pos_2.x < -800)
        {
            pos_2.x += 1600;
        }
        sea_2.transform.localPosition = pos_2;
	}
}
