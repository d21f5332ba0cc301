using UnityEngine;

/// <summary>
/// Shows three smoke puffs behind the character while its speed from Get_Speed is above 20. Each
/// active puff starts at the character's position, 0.8 below it, with alpha 0.9. It then drifts up
/// and left by 0.1 and fades by 0.05 per frame, and respawns once its alpha reaches 0. Puffs are
/// added one at a time: the second after 9 frames and the third 20 frames after that. When speed
/// falls below 20, all three are hidden and the effect resets.
/// </summary>
public class run_smoke : MonoBehaviour {

    /// <summary>
    /// Needs at least three entries, indexed in step with spRenderer and alpha.
    /// </summary>
    public GameObject[] Smoke;
    private GameObject refObj;
    private Vector3 player_pos;
    private float speed;
    bool appear;
    /// <summary>
    /// smoke_num is the highest active puff index, from 0 to 2. smoke_count is the frames left
    /// until the next puff is added.
    /// </summary>
    int smoke_num, smoke_count;
    float[] alpha = new float[3] { 0.0f, 0.0f, 0.0f };
    SpriteRenderer[] spRenderer = new SpriteRenderer[3];


    // Use this for initialization
    void Start () {
        spRenderer[0] = GameObject.Find("smoke_0").GetComponent<SpriteRenderer>();
        spRenderer[1] = GameObject.Find("smoke_1").GetComponent<SpriteRenderer>();
        spRenderer[2] = GameObject.Find("smoke_2").GetComponent<SpriteRenderer>();
        appear = false;
        smoke_num = 0;
        smoke_count = 10;
        alpha[0] = 0.0f;
        alpha[1] = 0.0f;
        alpha[2] = 0.0f;
        refObj = GameObject.Find("Char");
    }
	
	// Update is called once per frame
	void Update () {
        Char_move Char_move = refObj.GetComponent<Char_move>();
        speed = Char_move.Get_Speed();

        // A speed of exactly 20 neither starts nor stops the effect.
        if (speed > 20.0f && !appear)
        {
            smoke_num = 0;
            smoke_count = 9;
            appear = true;
        }

        if (appear)
        {
            // Puffs beyond smoke_num are placed and given alpha 0.9 here too. They do not move or
            // fade until they become active.
            if (alpha[0] <= 0.0f)
            {
                player_pos = refObj.transform.position;
                Vector3 start = Smoke[0].transform.position;
                start.y = player_pos.y - 0.8f;
                start.x = player_pos.x;
                Smoke[0].transform.position = start;
                alpha[0] = 0.9f;
            }
            if (alpha[1] <= 0.0f)
            {
                player_pos = refObj.transform.position;
                Vector3 start = Smoke[1].transform.position;
                start.y = player_pos.y - 0.8f;
                start.x = player_pos.x;
                Smoke[1].transform.position = start;
                alpha[1] = 0.9f;
            }
            if (alpha[2] <= 0.0f)
            {
                player_pos = refObj.transform.position;
                Vector3 start = Smoke[2].transform.position;
                start.y = player_pos.y - 0.8f;
                start.x = player_pos.x;
                Smoke[2].transform.position = start;
                alpha[2] = 0.9f;
            }
            for(int i = 0; i <= smoke_num; i++)
            {
                Vector3 move = Smoke[i].transform.position;
                move.y += 0.1f;
                move.x -= 0.1f;
                Smoke[i].transform.position = move;
                alpha[i] = alpha[i] - 0.05f;
            }
            if(smoke_num < 2)
            {
                smoke_count--;
            }
            if(smoke_count <= 0 && smoke_num < 2)
            {
                smoke_num++;
                smoke_count = 20;
            }
        }
        
        // Only the active puffs get their alpha written. The others keep the alpha their renderer
        // last had.
        Color color = spRenderer[0].color;
        for (int i = 0; i <= smoke_num; i++)
        {
            color = spRenderer[i].color;
            color.a = alpha[i];
            spRenderer[i].color = color;
        }

        // Clears all alphas so that every puff respawns at the character when the effect restarts.
        if (speed < 20.0f)
        {
            for (int i = 0; i < 3; i++)
            {
                alpha[i] = 0.0f;
                color = spRenderer[i].color;
                color.a = alpha[i];
                spRenderer[i].color = color;
            }
            appear = false;
        }
    }
}
