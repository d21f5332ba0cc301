using UnityEngine;
using UnityEngine.UI;

public class sp_bar : MonoBehaviour {

    Slider _slider;
    public GameObject refObj;
    private int sp;

    // Use this for initialization
    void Start () {
        _slider = GetComponent<Slider>();
        refObj = GameObject.Find("Char");
    }
	
	// Update is called once per frame
	void Update () {
        Char_move Char_move = refObj.GetComponent<Char_move>();
        sp = Char_move.Sp_amount();
        // Shows the Sp_amount value every frame; the slider's min and max set the scale.
        _slider.value = sp;
	}
}
