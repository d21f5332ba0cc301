/*
 * Waits for a tap, then counts 120 frames, two seconds at the host's 60 a second, and loads the
 * title scene; go_count stays -1 until the tap, and Touch_start reports it.
 */
using UnityEngine;
using TouchScript.Gestures;

public class title : MonoBehaviour {

    private int go_count;

    // Use this for initialization
    void Start () {
        GetComponent<TapGesture>().Tapped += new System.EventHandler<System.EventArgs>(HandleTapped);

        go_count = -1;
    }

    void HandleTapped(object sender, System.EventArgs e)
    {
        if (go_count == -1)
        {
            // Taps during the countdown are ignored.
            go_count = 120;
        }
    }

    // Update is called once per frame
    void Update () {
        if(go_count > -1)
        {
            if(go_count > 0)
            {
                go_count--;
            }
            else
            {
                Application.LoadLevel("scene/title/Title");
            }
        }
    }

    public int Touch_start()
    {
        return go_count;
    }
}
