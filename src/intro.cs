/*
 * Runs a one-time intro transition on the first Space press, using initiated so that Update starts
 * PressSpace only once. The coroutine plays the title clip, turns off cooltitleEffect on daarn and
 * destroys the four images. After waiting seconds, it removes the intro and title screens, plays
 * both lid clips and shows hold with its clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class intro : MonoBehaviour
{
    public GameObject titlescreen;
    public GameObject introScreen;
    public GameObject upLid;
    public GameObject downLid;
    public GameObject daarn;

    public GameObject img1;
    public GameObject img2;
    public GameObject img3;
    public GameObject img4;

    public GameObject hold;

    public float seconds;


    public bool initiated = false;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) && !initiated)
        {
            // Only the first press starts a run; the component is disabled only after the wait.
            initiated = true;
            StartCoroutine(PressSpace());
        }


    }

    public IEnumerator PressSpace()
    {
        titlescreen.GetComponent<Animation>().Play("title clip");
        daarn.GetComponent<cooltitleEffect>().enabled = false;
        Destroy(img1);
        Destroy(img2);
        Destroy(img3);
        Destroy(img4);

        // Everything below this waits for the delay, so the title clip plays while both screens
        // still exist.
        yield return new WaitForSeconds(seconds);
        Destroy(introScreen);
        upLid.GetComponent<Animation>().Play("topIntro");
        downLid.GetComponent<Animation>().Play("botIntro");
        Destroy(titlescreen);

        hold.SetActive(true);
        hold.GetComponent<Animation>().Play("holdIntro");
        this.enabled = false;



    }


}
