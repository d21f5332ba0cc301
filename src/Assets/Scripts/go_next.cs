/*
 * Next button that starts the chosen stage. A tap is accepted only when no camera pan is running,
 * character 2 is selected and a stage has been picked. The next Update then swaps in the on
 * sprite, plays the confirm sound and counts down 80 frames before loading the scene for
 * status.stage_num.
 */
using UnityEngine;
using TouchScript.Gestures;

public class go_next : MonoBehaviour {

    private status status;
    private GameObject go_char;
    private GameObject go_stage;
    private UnityEngine.UI.Image image;
    public Sprite on;
    public Sprite off;
    private AudioSource yes;

    private bool go_c_;
    private bool go_s_;
    private bool go_n;
    /// <summary>
    /// -1 means no countdown; once it is set to 80 it never returns to -1, so the sound and the
    /// sprite change happen only once.
    /// </summary>
    private int count;
	// Use this for initialization
    void Start()
    {
        //  タップされたときに呼ばれるイベントメソッドを登録する
        GetComponent<TapGesture>().Tapped += this.HandleTapped;
        this.go_char = GameObject.Find("char");
        this.go_stage = GameObject.Find("stage");
        this.image = GetComponent<UnityEngine.UI.Image>();
        AudioSource[] aS = GetComponents<AudioSource>();
        yes = aS[0];

        go_s_ = false;
        go_c_ = false;
        go_n = false;
        count = -1;
    }
	
	// Update is called once per frame
	void Update () {
        //  他のオブジェクトから変数をとってくる
        go_char c = this.go_char.GetComponent<go_char>();
        go_c_ = c.Go_Char();
        go_stage s = this.go_stage.GetComponent<go_stage>();
        go_s_ = s.Go_Stage();

        ///////////// Next button ///////////////
        if (go_n && count == -1
            && status.character_num == 2)
        {
            count = 80;
            image.sprite = on;
            yes.PlayOneShot(yes.clip);
        }
        if (count > -1)
        {
            if (count > 0)
            {
                count--;
            }
            else
            {
                // This runs every frame once count reaches 0, calling LoadLevel again until the
                // scene changes; a stage_num outside 1 to 3 loads nothing.
                switch (status.stage_num)
                {
                    case 1:
                        Application.LoadLevel("scene/main/stage1_1");
                        break;
                    case 2:
                        Application.LoadLevel("scene/main/stage1_2");
                        break;
                    case 3:
                        Application.LoadLevel("scene/main/stage1_boss");
                        break;
                }
            }
        }
    }

    private void HandleTapped(object sender, System.EventArgs e)
    {
        if (!go_c_ && !go_s_
            && status.character_num == 2
            && status.stage_num > 0)
        {
            //  タップされたとき実施する
            go_n = true;
        }
    }

    public bool Go_Next()
    {
        return go_n;
    }
}
