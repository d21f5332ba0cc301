using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Darkens a black full-screen image, driven by the count that title.Touch_start() returns. The
/// count is read every frame.
/// </summary>
public class fade : MonoBehaviour {

    GameObject refObj;
    Image image;
    private int count;
    private float alpha;

	// Use this for initialization
	void Start () {

        count = -1;
        alpha = 0.0f;
        refObj = GameObject.Find("title");
        image = this.GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
        title title = refObj.GetComponent<title>();
        count = title.Touch_start();
        // While the count is not -1 and is below 80, alpha rises by 0.03 per frame. It never drops
        // back.
        if (count != -1 && count < 80)
        {
            alpha += 0.03f;
            image.color = new Color(0.0f, 0.0f, 0.0f, alpha);
        }
    }
}
