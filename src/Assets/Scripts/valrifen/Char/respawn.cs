/*
 * Handles a player hitting this trigger by shifting the Char object, the boss object and the
 * needle 160 world units left along x. This moves all three back together, so their distances to
 * each other stay the same. It expects scene objects named Char and boss to exist.
 */
using UnityEngine;

public class respawn : MonoBehaviour {

    public GameObject refObj;
    public GameObject refObj2;
    public GameObject needle;

	// Use this for initialization
	void Start () {
        refObj = GameObject.Find("Char");
        refObj2 = GameObject.Find("boss");
    }
	
	// Update is called once per frame
	void Update () {

    }

    void OnTriggerEnter2D(Collider2D c)
    {
        if(c.tag == "Player")
        {
            Vector3 pos = refObj.transform.position;
            pos.x -= 160.0f;
            refObj.transform.position = pos;
            Vector3 pos2 = refObj2.transform.position;
            pos2.x -= 160.0f;
            refObj2.transform.position = pos2;
            Vector3 pos3 = needle.transform.position;
            pos3.x -= 160.0f;
            needle.transform.position = pos3;
        }
    }
}
