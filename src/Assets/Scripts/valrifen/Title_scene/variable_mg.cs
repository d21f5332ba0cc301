using UnityEngine;

public class variable_mg : MonoBehaviour {

    /// <summary>
    /// Static, so the buttons and menu_image share one selection. 0 means nothing chosen, and Start
    /// resets it to 0.
    /// </summary>
    public static int select_menu;
    AudioSource audioSource;

    // Use this for initialization
    void Start () {
        select_menu = 0;
        audioSource = gameObject.GetComponent<AudioSource>();
        audioSource.Play();
    }

    // Update is called once per frame
    void Update () {
        Debug.Log(select_menu);
    }
}
