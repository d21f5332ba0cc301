/*
 * Tap target that pans the main camera back to x = 0, the character select screen. A tap is
 * accepted only while neither this pan nor the stage pan from go_stage is running. Go_Char exposes
 * the flag so that go_stage and go_next can hold off their own actions during the pan.
 */
using UnityEngine;
using TouchScript.Gestures;

public class go_char : MonoBehaviour {

    private GameObject camera_;
    private GameObject go_stage;
    private AudioSource turn;

    private bool go_c;
    private bool go_s_;
	// Use this for initialization
    void Start()
    {
        //  タップされたときに呼ばれるイベントメソッドを登録する
        GetComponent<TapGesture>().Tapped += this.HandleTapped;
        camera_ = GameObject.Find("Main Camera");
        this.go_stage = GameObject.Find("stage");
        AudioSource[] aS = GetComponents<AudioSource>();
        turn = aS[0];
        
        go_c = false;
    }
	
	// Update is called once per frame
	void Update () {
        //  他のオブジェクトから変数をとってくる
        go_stage s = this.go_stage.GetComponent<go_stage>();
        // This is read each frame so that HandleTapped, which runs between updates, sees the
        // latest stage pan state.
        go_s_ = s.Go_Stage();

        /////////// GO CHAR SELECT //////////
        if (go_c)
        {
            Vector3 camera_pos_ = camera_.transform.position;

            //無限ループ管理のため、いい塩梅でしか移動しない
            if (camera_pos_.x < -1)
            {
                camera_pos_.x += 1.0f;
            }
            else
            {
                // Starting from -17.8, the camera steps to -0.8 in 1-unit moves and then snaps to
                // exactly 0.
                camera_pos_.x = 0.0f;
                go_c = false;           //キャラ選択画面に移動完了
            }
            camera_.transform.position = camera_pos_;
        }
	}

    private void HandleTapped(object sender, System.EventArgs e)
    {
        if (!go_c && !go_s_)
        {
            //  タップされたとき実施する
            turn.PlayOneShot(turn.clip);
            go_c = true;
        }
    }

    public bool Go_Char()
    {
        return go_c;
    }
}
