using UnityEngine;
using TouchScript.Gestures;

/// <summary>
/// Selects menu entry 1 when tapped and shows the on sprite. Each frame it shows the off sprite
/// while a different entry is selected.
/// </summary>
public class tap_story : MonoBehaviour {

    public Sprite on, off;
    SpriteRenderer MainSpriteRenderer;
    public variable_mg variable_mg;

    // Use this for initialization
    void Start () {
        GetComponent<TapGesture>().Tapped += new System.EventHandler<System.EventArgs>(HandleTapped);
        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    void HandleTapped(object sender, System.EventArgs e)
    {
        MainSpriteRenderer.sprite = on;
        // This index makes menu_image show the story card.
        variable_mg.select_menu = 1;
    }

    // Update is called once per frame
    void Update () {
        if(variable_mg.select_menu != 1)
        {
            MainSpriteRenderer.sprite = off;
        }
    }
}
