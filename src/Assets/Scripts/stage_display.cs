using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 番号を確認できるテキスト
/// </summary>
public class stage_display : MonoBehaviour {
    private status status;
    public Text stage_text;
    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        // 0 means no stage has been chosen yet, shown as empty text rather than "0".
        if (status.stage_num > 0)
        {
            stage_text.text = status.stage_num.ToString();
        }
        else
        {
            stage_text.text = string.Empty;
        }
    }
}
