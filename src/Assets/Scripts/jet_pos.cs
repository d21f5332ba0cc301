/*
 * Drives the lineup card for character 2 from status.character_num each frame. When it is
 * selected, color and alpha climb to 1 and size returns to 10. With a selection one below, it
 * darkens, its alpha settles at 0.7 and it goes to size 6. With a selection further below, alpha
 * drops to 0.3 at size 3. With a selection above, the card turns white instantly, fades to
 * transparent and grows to size 20. Separately, it slides toward a target x.
 */
using UnityEngine;

public class jet_pos : MonoBehaviour {

    public status status;

    new private Renderer renderer;
    const float CHARCTER_NUM = 2;
    private float compare;
    private int num = 1;
    /// <summary>
    /// Mirrors the scale in 0.1 steps starting at 10; for example, size 6 means localScale x and y
    /// are 0.4 below their starting value.
    /// </summary>
    private int size = 10;
    // Use this for initialization
    void Start () {
        renderer = GetComponent<Renderer>();
        Vector3 pos = transform.position;
        pos.x = 1.0f;
        transform.position = pos;
    }

    // Update is called once per frame
    void Update () {
        
        num = status.character_num;
    
        Color color = renderer.material.color;

        if (num < CHARCTER_NUM)//show
        {
            if (color.r > 0)
            {
                color.r -= 0.1f;
                color.g -= 0.1f;
                color.b -= 0.1f;
            }
            // With character 1 selected, this card is the neighbour (2 - 1 = 1) and shows at
            // medium size; the else branch covers gaps of two or more.
            if(CHARCTER_NUM - num == 1){    //show minimum
                if(size > 6){ //size minimum
                    ////サイズ小さくする///
                    size--;
                    gameObject.transform.localScale -= new Vector3(0.1f,0.1f,0);
                }
                else if(size < 6){
                    ////サイズ大きくする///
                    size++;
                    gameObject.transform.localScale += new Vector3(0.1f,0.1f,0);
                }
                
                if(color.a < 0.7f){
                    color.a += 0.1f;            
                }
                if(color.a > 0.7f){
                    color.a -= 0.1f;            
                }
            }
            else{   //down
                if(size > 3){
                    ////サイズ小さくする///
                    size--;
                    gameObject.transform.localScale -= new Vector3(0.1f,0.1f,0);
                }
                if(color.a > 0.3f){
                    color.a -= 0.1f;
                }
            }
        }
        if(num > CHARCTER_NUM)//hide
        {
            if (color.a > 0)
            {
                color.a -= 0.1f;
            }
            if (color.r < 1)
            {
                color.r = 1.0f;
                color.g = 1.0f;
                color.b = 1.0f;
            }

            if(size < 20){
                //サイズ大きくする
                size++;
                gameObject.transform.localScale += new Vector3(0.1f,0.1f,0);
            }
        }
        if( num == CHARCTER_NUM)    //show max
        {
            if (color.r < 1)
            {
                color.r += 0.1f;
                color.g += 0.1f;
                color.b += 0.1f;
            }
            if (color.a < 1)
            {
                color.a += 0.1f;
            }

            if(size > 10){
                ////サイズ小さくする///
                size--;
                gameObject.transform.localScale -= new Vector3(0.1f,0.1f,0);
            }
            if(size < 10){
                ////サイズ大きくする///
                size++;
                gameObject.transform.localScale += new Vector3(0.1f,0.1f,0);
            }

        }

        renderer.material.color = color;

        Vector3 p = transform.position;

        compare = status.character_num;
        // For this card the target is (n - 2) * 2 - 4, which gives -6, -4 and -2 for selections 1,
        // 2 and 3; x starts at 1 and moves 0.2 per frame toward it.
        compare = (compare - CHARCTER_NUM) * 2 - 4;
        if (p.x > compare)
        {
            p.x -= 0.2f;
        }
        if (p.x < compare)
        {
            p.x += 0.2f;
        }
        transform.position = p;
	}
}
