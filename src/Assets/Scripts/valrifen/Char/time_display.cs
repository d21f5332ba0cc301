using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Times the race on screen as MM:SS.fff. It starts once Char_move.ready is true and stops once
/// Finish() returns a non-zero value. The time is redrawn every frame. Minite_Re and Second_Re let
/// result read the final time.
/// </summary>
public class time_display : MonoBehaviour {

    public GameObject refObj;
    public Char_move Char_move;
    private int time_start;
    private int minite;
    private float second;
    private int finish;
    public Text time_text;

    // Use this for initialization
    void Start () {
        refObj = GameObject.Find("Char");
        minite = 0;
        second = 0.0f;
        finish = 0;

        time_start = 0;
    }

    // Update is called once per frame
    void Update () {
        Char_move Char_move = refObj.GetComponent<Char_move>();
        finish = Char_move.Finish();
        // 0 waits for the start, 1 runs the clock, and 2 is frozen. There is no case for 2, so the
        // time stays at its last value.
        switch(time_start)
        {
            case 0:
                if(Char_move.ready)
                {
                    time_start = 1;
                }
                break;
            case 1:
                if(finish == 0)
                {
                    second += Time.deltaTime;
                    // Carries whole minutes over: 59.99 plus 0.02 becomes minute +1 and 0.01
                    // seconds.
                    if (second >= 60.0f)
                    {
                        minite++;
                        second -= 60.0f;
                    }
                }
                else
                {
                    time_start = 2;
                }
                break;
        }
        time_text.text = minite.ToString("D2") + ":" + second.ToString("00.000");
    }

    public int Minite_Re()
    {
        return minite;
    }

    public float Second_Re()
    {
        return second;
    }
}
