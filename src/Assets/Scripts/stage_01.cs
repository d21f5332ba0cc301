/*
 * Stage tile for stage 1: tapping it writes 1 into the shared static status.stage_num, plays a
 * click and shows the on sprite. Each frame it switches back to off once that value changes, so
 * tapping stage_02 or stage_03 turns this tile off and only one tile stays lit.
 */
using UnityEngine;
using TouchScript.Gestures;

public class stage_01 : MonoBehaviour {

    public status status;
    SpriteRenderer MainSpriteRenderer;
    public Sprite on;
    public Sprite off;
    private AudioSource click;

    private bool it_on;

    // Use this for initialization
    void Start () 
    {
        //  タップされたときに呼ばれるイベントメソッドを登録する
        GetComponent<TapGesture>().Tapped += this.HandleTapped;

        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        MainSpriteRenderer.sprite = off;
        AudioSource[] aS = GetComponents<AudioSource>();
        click = aS[0];
        it_on = false;
    }
	
	// Update is called once per frame
	void Update () {
        //点灯してるときほかのスプライトをタッチしたら消灯
        if (status.stage_num != 1)
        {
            if (it_on)
            {
                MainSpriteRenderer.sprite = off;
                it_on = false;
            }
        }
	}
    private void HandleTapped(object sender, System.EventArgs e)
    {
        //点灯
        if (status.stage_num != 1)
        {
            status.stage_num = 1;
            click.PlayOneShot(click.clip);
            MainSpriteRenderer.sprite = on;
            it_on = true;
        }
    }
}
