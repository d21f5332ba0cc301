/*
 * Runs the start and finish banners for a race on a UI image, counting in frames. A 140-frame
 * ready slide hands off to an 81-frame go fade, and then sets Char_move.ready. When
 * Char_move.Finish() first reports 1, a 160-frame goal slide runs, and at its end Result_Start
 * turns true. In stage 3 the ready sequence waits until the boss's Style_Get() is above 0.
 */
using UnityEngine;
using TouchScript.Gestures;
using UnityEngine.UI;

public class ready : MonoBehaviour {

    public Char_move Char_move;
    status status;
    boss_1_move boss_1_move;
    public GameObject refObj;
    public GameObject refObj_2;
    /// <summary>
    /// A value of -1 means the sequence is idle. A positive value counts down frames.
    /// </summary>
    private int ready_count, go_count, finish, goal_count;
    private int style;
    private bool result_start;

    //Audio
    AudioSource voice_ready, voice_go, voice_goal, voice_cheer;

    //Image
    public Sprite go;
    public Sprite goal;
    Image image;
    private float alpha;

    // Use this for initialization
    void Start () {
        image = GetComponent<Image>();
        refObj = GameObject.Find("Char");

        // The boss is only looked up in stage 3, and Update only reads it in that stage.
        if(status.stage_num == 3)
        {
            refObj_2 = GameObject.Find("boss");
        }

        // Needs at least four AudioSource components on this object, in this order: ready, go,
        // goal, cheer.
        AudioSource[] audioSources = GetComponents<AudioSource>();
        voice_ready = audioSources[0];
        voice_go = audioSources[1];
        voice_goal = audioSources[2];
        voice_cheer = audioSources[3];
        ready_count = 140;
        go_count = -1;
        goal_count = -1;
        finish = 0;
        result_start = false;
        alpha = 1.0f;
    }
	
	// Update is called once per frame
	void Update () {
        if(status.stage_num != 3)
        {
            if (ready_count > -1) Ready();
        }
        else
        {
            boss_1_move boss_1_move = refObj_2.GetComponent<boss_1_move>();
            style = boss_1_move.Style_Get();
            if(style > 0)
            {
                if (ready_count > -1) Ready();
            }
        }
        if (go_count > -1) Go_();

        Char_move Char_move = refObj.GetComponent<Char_move>();
        finish = Char_move.Finish();
        // Goal sets goal_count to 160, so it fires only once even though finish stays 1.
        if (finish == 1 && goal_count == -1) Goal();
        if (goal_count > -1) Goal_Count();
    }

    /// <summary>
    /// Frames 140 to 21 slide the banner in: 80 units per frame while x is above 80, then 1 unit
    /// per frame. Frames 20 to 1 move it 80 per frame to slide it out. At 0 it resets to x = 40,
    /// shows the go sprite, sets Char_move.ready, and starts Go_.
    /// </summary>
    private void Ready()
    {
        if(ready_count > 20)
        {
            if(ready_count == 140)
            {
                voice_ready.PlayOneShot(voice_ready.clip);
            }
            Vector3 pos = transform.localPosition;
            if (pos.x > 80.0f) pos.x -= 80.0f;
            else pos.x -= 1.0f;
            transform.localPosition = pos;
            ready_count--;
        }
        else if(ready_count > 0)
        {
            Vector3 pos = transform.localPosition;
            pos.x -= 80.0f;
            transform.localPosition = pos;
            ready_count--;
        }
        else
        {
            Vector3 pos = transform.localPosition;
            pos.x = 40.0f;
            transform.localPosition = pos;
            image.sprite = go;
            // time_display's clock waits for Char_move.ready to be true.
            Char_move.ready = true;
            ready_count = -1;
            go_count = 81;
        }
    }

    /// <summary>
    /// The go voice plays at 81. From 73 down, each frame lowers alpha by 0.1 and grows the scale
    /// by 0.2 until alpha reaches -0.2. Counting stops at 1, so later calls do nothing.
    /// </summary>
    private void Go_()
    {
        if(go_count > 1)
        {
            if(go_count == 81)
            {
                voice_go.PlayOneShot(voice_go.clip);
            }
            //Panel消失
            if (alpha > -0.2f && go_count < 74)
            {
                image.color = new Color(255.0f, 255.0f, 255.0f, alpha);
                alpha -= 0.1f;
                Vector3 scale = transform.localScale;
                scale.x += 0.2f;
                scale.y += 0.2f;
                transform.localScale = scale;
            }
            go_count--;
        }
    }

    /// <summary>
    /// Resets the fade and scale left over from Go_, then moves the banner to x = 720 so that
    /// Goal_Count can slide it in.
    /// </summary>
    private void Goal()
    {
        alpha = 1.0f;
        image.color = new Color(255.0f, 255.0f, 255.0f, alpha);
        Vector3 scale = transform.localScale;
        scale.x = 1.2f;
        scale.y = 1.2f;
        transform.localScale = scale;
        Vector3 pos = transform.localPosition;
        pos.x = 720.0f;
        pos.y = -7.0f;
        transform.localPosition = pos;
        image.sprite = goal;
        goal_count = 160;
    }

    /// <summary>
    /// Uses the same slide timing as Ready, starting from 160. When the count reaches 0 it holds
    /// there, so result_start stays true.
    /// </summary>
    private void Goal_Count()
    {
        if(goal_count > 20)
        {
            if(goal_count == 160)
            {
                voice_goal.PlayOneShot(voice_goal.clip);
                voice_cheer.PlayOneShot(voice_cheer.clip);
            }
            Vector3 pos = transform.localPosition;
            if (pos.x > 80.0f) pos.x -= 80.0f;
            else pos.x -= 1.0f;
            transform.localPosition = pos;
            goal_count--;
        }
        else if(goal_count > 0)
        {
            Vector3 pos = transform.localPosition;
            pos.x -= 80.0f;
            transform.localPosition = pos;
            goal_count--;
        }
        else if(goal_count == 0)
        {
            result_start = true;
        }
    }

    /// <summary>
    /// Polled by result to start the results screen.
    /// </summary>
    public bool Result_Start()
    {
        return result_start;
    }
}
