/*
 * Animates a UI portrait. Each public method does one frame's step of a slide to a fixed x
 * position or of a grey fade, and returns true once the target is reached, so a caller polls it
 * every frame until it reports done. The slides share the move field and the fades share bright.
 * Start must run before a fade, because the fades write to the Image cached there. Pressing q
 * starts a slide to the left back position that runs by itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class bunny_talk : MonoBehaviour
{
    /// <summary>
    /// Set by the q key. Once true, Update calls Bunny_Left every frame from then on.
    /// </summary>
    bool test = false;
    private const float Left_Pos = -224.0f;  //左奥
    private const float Right_Pos = 224.0f;  //右奥
    private const float LeftDown_Pos = -560.0f;  //左手前
    private const float RightDown_Pos = 560.0f;  //右手前
    Image image;
    /// <summary>
    /// Turns true on the first frame the left slide reports arrival and stays true.
    /// </summary>
    bool next = false;
    float move;

    /// <summary>
    /// Grey level written to the red, green and blue channels. The fade methods keep it between 0.3
    /// and 1.0.
    /// </summary>
    float bright;

    // Use this for initialization
    void Start()
    {
        image = GetComponent<Image>();

        bright = 1.0f;

        move = 0.0f;

        test = false;
        next = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("q"))
        {
            test = true;
        }
        if (test)
        {
            if (Bunny_Left())
            {
                if(!next)
                {
                    next = true;
                }
            }
        }
    }

    /// <summary>
    /// Moves x halfway toward Left_Pos on each call, with a minimum step of 0.5 and a clamp that
    /// stops it from overshooting. From x = 0 the calls give -112, -168, -196 and so on. The clamp
    /// writes Left_Pos exactly, so the equality test at the end can report arrival.
    /// </summary>
    public bool Bunny_Left()
    {
        Vector3 pos = transform.localPosition;

        if (pos.x < Left_Pos)
        {
            move = (Left_Pos - pos.x) / 2.0f;

            if(move < 0.5f)
            {
                move = 0.5f;
            }

            pos.x += move;
            if (pos.x > Left_Pos)
            {
                pos.x = Left_Pos;
            }
            transform.localPosition = pos;
        }
        else
        {
            // If x is already at Left_Pos, move becomes 0.5 and x dips past the target, then is
            // clamped back, so the call still returns true.
            move = (pos.x - Left_Pos) / 2.0f;

            if (move < 0.5f)
            {
                move = 0.5f;
            }

            pos.x -= move;
            if (pos.x < Left_Pos)
            {
                pos.x = Left_Pos;
            }
            transform.localPosition = pos;
        }

        if (pos.x == Left_Pos)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses the same halving ease as Bunny_Left, but toward Right_Pos.
    /// </summary>
    public bool Bunny_Right()
    {
        Vector3 pos = transform.localPosition;

        if (pos.x < Right_Pos)
        {
            move = (Right_Pos - pos.x) / 2.0f;

            if (move < 0.5f)
            {
                move = 0.5f;
            }

            pos.x += move;
            if (pos.x > Right_Pos)
            {
                pos.x = Right_Pos;
            }

            transform.localPosition = pos;
        }
        else
        {
            move = (pos.x - Right_Pos) / 2.0f;

            if (move < 0.5f)
            {
                move = 0.5f;
            }

            pos.x -= move;
            if (pos.x < Right_Pos)
            {
                pos.x = Right_Pos;
            }

            transform.localPosition = pos;
        }
        if (pos.x == Right_Pos)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds 0.1 per call and returns false. The first call that finds the level at 1.0 or above
    /// pins it to exactly 1.0 and returns true.
    /// </summary>
    public bool Bunny_Bright()
    {
        if (bright < 1.0f)
        {
            bright += 0.1f;
            image.color = new Color(bright, bright, bright, 1.0f);
            
            return false;
        }
        else
        {
            bright = 1.0f;
            image.color = new Color(bright, bright, bright, 1.0f);
            
            return true;
        }
    }

    /// <summary>
    /// Subtracts 0.1 per call. At or below 0.3 it pins the level to 0.3 and returns true.
    /// </summary>
    public bool Bunny_Dark()
    {
        if (bright > 0.3f)
        {
            bright -= 0.1f;
            image.color = new Color(bright, bright, bright, 1.0f);
            
            return false;
        }
        else
        {
            bright = 0.3f;
            image.color = new Color(bright, bright, bright, 1.0f);
            
            return true;
        }
    }

    /// <summary>
    /// Pushes the portrait outward. Left of centre it moves toward LeftDown_Pos; at or right of
    /// centre it moves toward RightDown_Pos. The step is a sixth of the distance from centre, with
    /// a minimum of 0.5, so the slide speeds up: from -224 the first step is about 37. Reaching
    /// either end returns true.
    /// </summary>
    public bool Bunny_Logout()
    {
        Vector3 pos = transform.localPosition;
        if (pos.x < 0.0f)
        {
            move = pos.x / 6.0f;
            move = Mathf.Abs(move);

            if (move < 0.5f)
            {
                move = 0.5f;
            }

            pos.x -= move;
            if (pos.x < LeftDown_Pos)
            {
                pos.x = LeftDown_Pos;
            }
            transform.localPosition = pos;
        }
        else
        {
            move = pos.x / 6.0f;
            move = Mathf.Abs(move);

            if (move < 0.5f)
            {
                move = 0.5f;
            }

            pos.x += move;
            if (pos.x > RightDown_Pos)
            {
                pos.x = RightDown_Pos;
            }
            transform.localPosition = pos;
        }

        if (pos.x == LeftDown_Pos || pos.x == RightDown_Pos)
        {
            return true;
        }
        return false;
    }
}
