using UnityEngine;

/// <summary>
/// Handle audio of the object
/// </summary>
public class bgm_choose : MonoBehaviour {
    /// <summary>
    /// The first AudioSource on this object. It is played once in Start and never touched again.
    /// </summary>
    private AudioSource audioSource; // AudioSource of the GameObject
    
    // Use this for initialization
    void Start () {
        //　get the component of AudioSource
        audioSource = gameObject.GetComponent<AudioSource>();

        //　start to play
        audioSource.Play();
    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
