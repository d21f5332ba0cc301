/*
 * Tap target that pans the main camera left, one unit per frame, to x = -17.8, the stage select
 * screen. It refuses taps while its own pan or the go_char pan is running, and Go_Stage publishes
 * the flag for go_char and go_next.
 */
using UnityEngine;
using TouchScript.Gestures;

public class go_stage : MonoBehaviour {

    private GameObject camera_;
    private GameObject go_char;
    private bool go_s;
    private bool go_c_;
    private AudioSource turn;
	// Use this for initialization
    void Start()
    {
        //  タップされたときに呼ばれるイベントメソッドを登録する
        GetComponent<TapGesture>().Tapped += this.HandleTapped;
        camera_ = GameObject.Find("Main Camera");
        this.go_char = GameObject.Find("char");
        AudioSource[] aS = GetComponents<AudioSource>();
        turn = aS[0];

        go_s = false;
    }
	
	// Update is called once per frame
	void Update () {
        //  他のオブジェクトから変数をとってくる
        go_char c = this.go_char.GetComponent<go_char>();
        go_c_ = c.Go_Char();

        ////stage selectに移動////
        if (go_s)
        {
            Vector3 camera_pos_ = camera_.transform.position;
            if (camera_pos_.x > -16.8f)
            {
                camera_pos_.x-=1.0f;
            }
            else
            {
                // From 0 the camera reaches -17 after 17 frames; that is no longer above -16.8, so
                // it snaps to -17.8, the same spot go_char pans back from.
                camera_pos_.x = -17.8f;
                go_s = false;
            }
            camera_.transform.position = camera_pos_;
        }
	}

    private void HandleTapped(object sender, System.EventArgs e)
    {
        if (!go_s && !go_c_)
        {
            //  タップされたとき実施する
            turn.PlayOneShot(turn.clip);
            go_s = true;
        }
    }
    public bool Go_Stage()
    {
        return go_s;
    }
}
