/*
 * Holds the character and stage choices as static fields read by the other scripts, and changes
 * the character on horizontal flicks. Start resets the choice to character 1 and no stage (0), so
 * the values restart whenever this object starts. A finished flick to the left steps down and one
 * to the right steps up, clamped to 1 through 3, and each step plays a sound and swaps the
 * displayed sprite.
 */
using UnityEngine;
using TouchScript.Gestures;
/// <summary>
/// キャラクターの切り替えのマネージャー
/// </summary>
public class status : MonoBehaviour {
    SpriteRenderer MainSpriteRenderer;

    public Sprite bunny;

    public Sprite muscle;
    
    public Sprite jet;
    private AudioSource choose_se;
    private AudioSource yes;


    private int count;
    public static int character_num;
  
    public static int stage_num;
    
    private bool next;

    private Vector3 touchStartPos;
    private Vector3 touchEndPos;
    private int direction;

    // Use this for initialization
    void Start()
    {
        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        AudioSource[] aS = GetComponents<AudioSource>();
        choose_se = aS[0];
        // At least two AudioSource components are needed on this object, or indexing aS[1] throws.
        yes = aS[1];

        character_num = 1;
        stage_num = 0;
        count = 160;

        next = false;

        //  入力処理を行うフレームワークのコンポーネント。
        GetComponent<TouchScript.Gestures.FlickGesture>().Flicked += this.HandleFlick;
    }
	
	// Update is called once per frame
	void Update () {
	}

    private void HandleFlick(object sender, System.EventArgs e)
    {
        //  入力情報コンポーネント
        var flick = sender as FlickGesture;
        //  フリック終了時以外のときはスルー
        if (flick.State != TouchScript.Gestures.Gesture.GestureState.Ended)
        {
            // Only a gesture in the Ended state changes the selection; a flick with zero x
            // movement does nothing.
            return;
        }
        //  フリック成功したとき実施する
        if (!next)
        {
            if (flick.ScreenFlickVector.x < 0)
            {
                Left();
            }
            else if (flick.ScreenFlickVector.x > 0)
            {
                Right();
            }
        }
        
    }

    void Right()
    {
        if (character_num < 3)
        {
            choose_se.PlayOneShot(choose_se.clip);
            character_num++;
            ChangeCharacterSprite();
        }
    }

    void Left()
    {
        if (character_num > 1)
        {
            choose_se.PlayOneShot(choose_se.clip);
            character_num--;
            ChangeCharacterSprite();
        }
    }
    private void ChangeCharacterSprite()
    {
        //スプライトの差し替え
        switch (character_num)
        {
            // 1 is bunny, 2 is jet and 3 is muscle, matching char_display and the three lineup
            // cards.
            case 1:
                MainSpriteRenderer.sprite = bunny;
                break;
            case 2:
                MainSpriteRenderer.sprite = jet;
                break;
            case 3:
                MainSpriteRenderer.sprite = muscle;
                break;
        }
    }
    public int Character_number()
    {
        return character_num;
    }
}
