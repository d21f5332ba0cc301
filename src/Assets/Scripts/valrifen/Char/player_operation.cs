/*
 * Turns touch gestures into character actions on the Char object's Char_move component. A long
 * press holds a flag that Update turns into Run every frame, and a release clears it so Update
 * calls Brake instead. Flicks trigger a skill or a jump, depending on their vertical direction, on
 * Get_Ground and on status.character_num.
 */
using UnityEngine;
using TouchScript.Gestures;
using System;

public class player_operation : MonoBehaviour {

    public GameObject refObj;
    status status;
    bool tapping;
    /// <summary>
    /// Cached from Get_Ground on each flick.
    /// </summary>
    int ground_;

    // Use this for initialization
    void Start () {
        GetComponent<LongPressGesture>().LongPressed += new EventHandler<EventArgs>(LongTapped);
        GetComponent<ReleaseGesture>().Released += new EventHandler<EventArgs>(ReleaseTapped);
        GetComponent<FlickGesture>().Flicked += new EventHandler<EventArgs>(HandleFlick);
        refObj = GameObject.Find("Char");
        tapping = false;
    }

    void HandleFlick(object sender, EventArgs e)
    {
        // Get_Ground is read before the state check, so ground_ is refreshed even for flicks that
        // are ignored.
        Char_move Char_move = refObj.GetComponent<Char_move>();
        ground_ = Char_move.Get_Ground();

        FlickGesture flickGesture = sender as FlickGesture;
        // Only a completed flick acts.
        if (flickGesture.State != Gesture.GestureState.Ended) return;
        // A negative screen y is a downward flick. It triggers Skill_1 only when character_num is
        // 1, and does nothing for other characters.
        if (flickGesture.ScreenFlickVector.y < 0.0f)
        { 
            if(status.character_num == 1)
            {
                Char_move.Skill_1();             
            }
        }
        else if(flickGesture.ScreenFlickVector.y > 0.0f)
        {
            // An upward flick uses Skill_2 when Get_Ground returns 0 and the character is 2. Any
            // other ground value jumps.
            if(ground_ == 0)
            {
                if(status.character_num == 2)
                {
                    Char_move.Skill_2();
                }
            }
            else
            {
                Char_move.Jump();
            }
        }
    }

    void LongTapped(object sender, EventArgs e)
    {
        tapping = true;
    }

    void ReleaseTapped(object sender, EventArgs e)
    {
        tapping = false;
    }

    /// <summary>
    /// Called every frame, so the character is always either accelerating or braking depending on
    /// the tap flag.
    /// </summary>
    void Update () {

        Char_move Char_move = refObj.GetComponent<Char_move>();

        //加速状態の管理
        if (tapping)
        {
            //加速
            Char_move.Run();
        }
        else
        {
            Char_move.Brake();
        }
    }
}
