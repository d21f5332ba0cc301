/*
 * Keeps a UI Image showing the sprite for the selected character by reading the static
 * status.character_num every frame; values other than 1 to 3 leave the last sprite in place.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// キャラを確認できる画像
/// </summary>
public class char_display : MonoBehaviour {
    private status status;

    private Image image;

    public Sprite bunny;

    public Sprite jet;

    public Sprite muscle;

    // Use this for initialization
    void Start()
    {
        image = gameObject.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        switch (status.character_num)
        {
            case 1:
                image.sprite = bunny;
                break;
            case 2:
                image.sprite = jet;
                break;
            case 3:
                image.sprite = muscle;
                break;
        }
    }
}
