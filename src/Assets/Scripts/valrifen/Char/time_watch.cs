using UnityEngine;

public class time_watch : MonoBehaviour {

    public Char_move Char_move;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //キャラクターが接触
    void OnTriggerEnter2D(Collider2D c)
    {
        if (c.tag == "Player")
        {
            // Repeat contacts leave the flag at 1.
            Char_move.finish = 1;   //ゴールフラグ
        }
    }
}
