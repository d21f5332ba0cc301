using UnityEngine;

/// <summary>
/// Animates a menu card that flips when the shared static variable_mg.select_menu changes. It
/// slides right by 1.4 per frame until x is at least 13.2, swaps to the sprite for the new
/// selection, then slides back left and snaps to 4.0. The tap_* buttons write the selection: 1
/// story, 2 challenge, 3 shop, 4 option.
/// </summary>
public class menu_image : MonoBehaviour {

    public Sprite story, challenge, shop, option;
    SpriteRenderer MainSpriteRenderer;
    AudioSource card_turn;
    public variable_mg variable_mg;

    private int select_check;
    /// <summary>
    /// 0 means idle, 1 means sliding out, and 2 means sliding back. The field starts at 0 by
    /// default.
    /// </summary>
    private int move;

    // Use this for initialization
    void Start()
    {
        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        select_check = 0;

        AudioSource[] audioSources = GetComponents<AudioSource>();
        card_turn = audioSources[0];
    }

    // Update is called once per frame
    void Update()
    {
        // A new selection during an animation restarts the slide-out from the current position.
        if(variable_mg.select_menu != select_check)
        {
            card_turn.PlayOneShot(card_turn.clip);
            select_check = variable_mg.select_menu;
            move = 1;
        }
        if(move > 0)
        {
            Vector3 pos = transform.position;
            if (move == 1)
            {
                if (pos.x < 13.2f)
                {
                    pos.x += 1.4f;
                }
                else
                {
                    switch (variable_mg.select_menu)
                    {
                        // Selection 0 keeps the current sprite but still slides back.
                        case 0:
                            break;
                        case 1:
                            MainSpriteRenderer.sprite = story;
                            select_check = variable_mg.select_menu;
                            break;
                        case 2:
                            MainSpriteRenderer.sprite = challenge;
                            select_check = variable_mg.select_menu;
                            break;
                        case 3:
                            MainSpriteRenderer.sprite = shop;
                            select_check = variable_mg.select_menu;
                            break;
                        case 4:
                            MainSpriteRenderer.sprite = option;
                            select_check = variable_mg.select_menu;
                            break;
                    }
                    move = 2;
                }
            }
            else
            {
                if (pos.x > 5.4f)
                {
                    pos.x -= 1.4f;
                }
                else
                {
                    // The card stops once x is 5.4 or less, then snaps to 4.0, its resting point.
                    pos.x = 4.0f;
                    move = 0;
                }
            }
            transform.position = pos;
        }
    }
}
