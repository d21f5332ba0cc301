using UnityEngine;
using TouchScript.Gestures;
using UnityEngine.UI;

public class result : MonoBehaviour {

    /// <summary>
    /// refObj is the ready banner and refObj_2 the clock. Fade is a full-screen image that darkens
    /// behind the window.
    /// </summary>
    public GameObject refObj, refObj_2, Fade, result_window;
    public Text result_time, result_coin;

    private Image image;
    private float alpha;

    /// <summary>
    /// Starts at 0 in Start.
    /// </summary>
    private int coin_total;
    private int get_coin;

    private bool result_check;
    /// <summary>
    /// State of the results sequence, advanced one step per frame in Update. There is no step 6:
    /// step 5 jumps to 7.
    /// </summary>
    private int result_step;
    private int count;

    private int minite;
    private float second;

	// Use this for initialization
	void Start () {
        refObj = GameObject.Find("ready");
        refObj_2 = GameObject.Find("time");
        Fade = GameObject.Find("fade");
        image = Fade.GetComponent<Image>();
        result_check = false;
        result_step = 0;
        count = 0;
        minite = 0;
        second = 0.0f;
        coin_total = 0;
        get_coin = 0;
        alpha = 0.0f;
        image.color = new Color(0.0f, 0.0f, 0.0f, alpha);
        GetComponent<TapGesture>().Tapped += new System.EventHandler<System.EventArgs>(HandleTapped);
    }

    /// <summary>
    /// A tap during the coin count-up adds all remaining coins at once and goes straight to scene
    /// loading, skipping the 200-frame wait.
    /// </summary>
    void HandleTapped(object sender, System.EventArgs e)
    {
        if(result_step == 5)
        {
            coin_total += get_coin;
            result_coin.text = coin_total.ToString();
            get_coin = 0;
            result_step = 8;
        }
    }
	
	// Update is called once per frame
	void Update () {
	    // Waits until the ready banner has finished its goal sequence.
	    if(!result_check)
        {
            ready ready = refObj.GetComponent<ready>();
            result_check = ready.Result_Start();
        }
        else
        {
            switch(result_step)
            {
                // Slides the window left 10 units per frame until it is at x = 240. Meanwhile the
                // overlay darkens by 0.05 alpha per frame, stopping once alpha reaches at least
                // 0.5.
                case 0:
                    Vector3 pos = transform.localPosition;
                    if (pos.x > 240.0f)
                    {
                        pos.x -= 10.0f;
                    }
                    else
                    {
                        pos.x = 240.0f;
                        count = 20;
                        result_step = 1;
                    }
                    if(alpha < 0.5f)
                    {
                        alpha += 0.05f;
                        image.color = new Color(0.0f, 0.0f, 0.0f, alpha);
                    }
                    transform.localPosition = pos;
                    break;
                // With count at 20 this waits 21 frames: 20 decrements, then the switch to step 2.
                case 1:
                    if(count > 0)
                    {
                        count--;
                    }
                    else
                    {
                        result_step = 2;
                    }
                    break;
                case 2:
                    Get_time();
                    // Shows minutes and seconds, for example 1 and 5.25 as 01:05.250.
                    result_time.text = minite.ToString("D2") + ":" + second.ToString("00.000");
                    count = 20;
                    result_step = 3;
                    break;
                case 3:
                    if (count > 0)
                    {
                        count--;
                    }
                    else
                    {
                        result_step = 4;
                    }
                    break;
                case 4:
                    result_coin.text = coin_total.ToString();
                    // Takes the coin total from the static Char_move.coin and zeroes it.
                    get_coin = Char_move.coin;
                    Char_move.coin = 0;
                    result_step = 5;
                    break;
                // Counts up 10 coins per frame, so 30 coins take three frames, then waits 200
                // frames.
                case 5:
                    if(get_coin > 0)
                    {
                        coin_total += 10;
                        get_coin -= 10;
                        result_coin.text = coin_total.ToString();
                    }
                    else
                    {
                        count = 200;
                        result_step = 7;
                    }
                    break;
                case 7:
                    if(count > 0)
                    {
                        count--;
                    }
                    else
                    {
                        result_step = 8;
                    }
                    break;
                case 8:
                    Application.LoadLevel("scene/choose/Choose_your_character");
                    break;
            }
        }
	}

    /// <summary>
    /// Copies the clock's minutes and seconds at the moment step 2 runs. The clock has stopped by
    /// then, because it freezes when the goal is reached.
    /// </summary>
    private void Get_time()
    {
        time_display time_display = refObj_2.GetComponent<time_display>();
        minite = time_display.Minite_Re();
        second = time_display.Second_Re();
    }
}
