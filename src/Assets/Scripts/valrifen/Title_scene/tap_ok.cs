using UnityEngine;
using TouchScript.Gestures;

/// <summary>
/// Confirms the menu selection. The button stays fully transparent until some entry is selected. A
/// tap then plays a sound and shows the on sprite, and 120 frames later the character selection
/// scene loads.
/// </summary>
public class tap_ok : MonoBehaviour {

    public variable_mg variable_mg;
    SpriteRenderer spRenderer;
    AudioSource yes;

    SpriteRenderer MainSpriteRenderer;
    public Sprite on, off;

    public int go_count;

    // Use this for initialization
    void Start () {
        GetComponent<TapGesture>().Tapped += new System.EventHandler<System.EventArgs>(HandleTapped);
        spRenderer = GetComponent<SpriteRenderer>();
        // This looks up the same SpriteRenderer component as spRenderer.
        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        AudioSource[] audioSources = GetComponents<AudioSource>();
        yes = audioSources[0];

        go_count = -1;
        
        Color color = spRenderer.color;
        color.a = 0.0f;
        spRenderer.color = color;
    }

    void HandleTapped(object sender, System.EventArgs e)
    {
        // Taps are ignored while nothing is selected. A later tap restarts the countdown at 120.
        if (variable_mg.select_menu != 0)
        {
            yes.PlayOneShot(yes.clip);
            MainSpriteRenderer.sprite = on;
            go_count = 120;
        }
    }

    // Update is called once per frame
    void Update () {
	    if (variable_mg.select_menu != 0)
        {
            Color color = spRenderer.color;
            color.a = 1.0f;
            spRenderer.color = color;
        }
        // -1 means no countdown. At 0 it loads the scene.
        if(go_count > -1)
        {
            if(go_count > 0)
            {
                go_count--;
            }
            else
            {
                Application.LoadLevel("scene/choose/Choose_your_character");
            }
        }
    }
}
