/*
 * Gate that starts at full hp and takes its team from its tag. Each frame it shows or hides itself
 * to follow its home's vorotaOpen flag, and it drops its sprite and collider for good once hp
 * reaches zero.
 */
using UnityEngine;

public class VorotaSkript : MonoBehaviour
{
    public int vorotaHp;
    public int vorotaHpMax = 500;
    private GameObject Home;
    private string homeTag;
    private BoxCollider2D col;
    private SpriteRenderer sR;
    public GameObject openDoor;

    private void Start()
    {
        vorotaHp = vorotaHpMax;
        sR = GetComponent<SpriteRenderer>();
        col = GetComponent<BoxCollider2D>();
        // The tag picks the home whose open flag is followed and sets the physics layer (8 or 9),
        // so the right team's rays hit the gate.
        if (gameObject.tag == "Team1")
        {
            homeTag = "Home1";
            gameObject.layer = 8;
        }

        if (gameObject.tag == "Team2")
        {
            homeTag = "Home2";
            gameObject.layer = 9;
        }

        Home = GameObject.FindGameObjectWithTag(homeTag);
    }

    // Update is called once per frame
    void Update()
    {
        if (vorotaHp > 0)
        {
            sR.enabled = true;
            PlayerSkripts homeScript = Home.GetComponent<PlayerSkripts>();
            if (homeScript.vorotaOpen == false)
            {
                sR.enabled = true;
                col.enabled = true;
                openDoor.SetActive(false);
            }

            // An open gate removes its collider, so units can pass, and shows the openDoor object
            // in its place.
            if (homeScript.vorotaOpen == true)
            {
                sR.enabled = false;
                col.enabled = false;
                openDoor.SetActive(true);
            }
        }
        else
        {
            col.enabled = false;
            sR.enabled = false;
        }
    }
}
