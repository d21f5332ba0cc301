/*
 * Starts the attached AudioSource once and bends its pitch while a skill is in use. Playback waits
 * for Char_move.ready, except on stage 3, where it starts on the first frame; bgm_start keeps it
 * from restarting. When the Char_move on the object named Char reports Skill_1_dat() as true and
 * character 1 is selected, a 300-frame countdown in skill_count drives the pitch, with -1 meaning
 * idle.
 */
using UnityEngine;

public class bgm : MonoBehaviour {

    private bool bgm_start;
    private bool skill_use;
    private int skill_count;

    private GameObject refObj;
    private status status;

    private AudioSource audioSource;

    // Use this for initialization
    void Start () {
        /* このスクリプトが付けられいるゲームオブジェクトのオーディオソースを取得 */
        audioSource = gameObject.GetComponent<AudioSource>();
        refObj = GameObject.Find("Char");

        bgm_start = false;
        skill_use = false;
        skill_count = -1;
    }
	
	// Update is called once per frame
	void Update () {
        if (status.stage_num != 3)
        {
            if (Char_move.ready && !bgm_start)
            {
                //オーディオソースの再生
                audioSource.Play();
                bgm_start = true;
            }
        }
        else
        {
          if (!bgm_start)
            {
                //オーディオソースの再生
                audioSource.Play();
                bgm_start = true;
            }   
        }

        
        Char_move c = refObj.GetComponent<Char_move>();
        skill_use = c.Skill_1_dat();
        ///////// SKILL VOICE ///////////
        if (skill_use
            && status.character_num == 1
            && skill_count == -1)
        {
            audioSource.pitch = 0.5f;

            // Frames 300 to 121 hold the pitch at 0.5, the next 60 add 0.002 each (to 0.62) and
            // the last 60 add 0.005 each (to about 0.92), after which the pitch snaps back to 1.0
            // in the same frame the count reaches 0.
            skill_count = 300;
        }
        if (skill_count > -1)
        {
            if (skill_count > 120 ){            //たつ短縮
                skill_count--;
            }
            else if (skill_count > 60){
                audioSource.pitch += 0.002f;   //ぎぃーん
                skill_count--;

            }
            else if (skill_count > 0){
                audioSource.pitch += 0.005f;   //とんでいく
                skill_count--;
            }
            
            if(skill_count <= 0){
                audioSource.pitch = 1.0f;

                skill_count = -1;
                skill_use = false;
            }

        }
	}
}
