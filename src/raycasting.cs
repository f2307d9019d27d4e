/*
 * Each frame, casts a ray forward from this object up to interactionDistance. A collider tagged
 * cabDoor sets lookLeft, and one tagged endTriga sets lookRight. Once eventExecuter's done3 is
 * set, looking at the cabinet door closes it, counts a loop and reopens it. The second loop starts
 * the cabFrame sound. At the third loop, bedhead appears, and looking at the end trigger runs the
 * ending and credits, then quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class raycasting : MonoBehaviour
{
    public GameObject eventExec;
    public float interactionDistance;

    /// <summary>
    /// Reused every frame and read only when the raycast succeeds, so its contents after a miss are
    /// never used.
    /// </summary>
    RaycastHit hit;

    public bool lookLeft;
    public bool lookRight;

    public GameObject cabinetDoor;
    public GameObject cabinetBack;
    public bool doneFin;
    public bool doneBoi;
    public bool doneEwan;
    public int loopCounter;

    public GameObject bedhead;
    public GameObject bedlam;
    public GameObject botLid;
    public GameObject topLid;
    public GameObject cabFrame;

    public GameObject endTitle;
    public GameObject endMusic;
    public GameObject credits1;
    public GameObject credits2;
    public GameObject credits3;
    public GameObject credits4;
    public GameObject thanks;

    public GameObject breatheHead;
    public GameObject breatheEnd;

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(transform.position, transform.forward * interactionDistance);
        // Only the flag of the tag hit stays set; a miss, or another tag, clears both.
        if (Physics.Raycast(transform.position, transform.forward, out hit, interactionDistance))
        {
            if (hit.collider.tag == "cabDoor")
            {
                lookLeft = true;
                lookRight = false;
            }
            else if (hit.collider.tag == "endTriga")
            {
                lookLeft = false;
                lookRight = true;
            }
            else
            {
                lookLeft = false;
                lookRight = false;
            }
        }
        else
        {
            lookLeft = false;
            lookRight = false;
        }

        // Update starts this coroutine on every frame while done3 holds and doneFin is false. It
        // does nothing unless lookLeft is true, so only a frame with the door in view has an
        // effect.
        if (eventExec.GetComponent<eventExecuter>().done3 && !doneFin)
        {
            StartCoroutine(Looked());
        }

        // End is also started on every frame until it sets doneBoi, which needs lookRight. Until
        // then, bedhead is re-activated on each such frame.
        if (loopCounter == 3 && !doneBoi)
        {
            bedhead.SetActive(true);
            StartCoroutine(End());
        }

        // doneEwan makes the cabFrame sound start only once, when the second loop is reached.
        if (loopCounter == 2 && !doneEwan)
        {
            cabFrame.GetComponent<AudioSource>().Play();
            doneEwan = true;
        }
    }

    public IEnumerator Looked()
    {

        // The IsPlaying check blocks a new close while the door is still reopening. The
        // loopCounter check stops counting at three: the first three looks take it 0 to 1, 1 to 2
        // and 2 to 3, and further looks do nothing.
        if (lookLeft && !cabinetDoor.GetComponent<Animation>().IsPlaying("openCab") && loopCounter != 3)
        {
            // Setting doneFin before the wait keeps Update from starting more Looked runs during
            // the 5 seconds. Clearing it afterward allows the next look.
            doneFin = true;
            cabinetDoor.GetComponent<Animation>().Play("closeCab");
            cabinetBack.GetComponent<AudioSource>().Play();
            loopCounter++;
            yield return new WaitForSeconds(5.0f);
            cabinetDoor.GetComponent<Animation>().Play("openCab");
            cabinetDoor.GetComponent<AudioSource>().Play();
            doneFin = false;
        }
    }

    public IEnumerator End()
    {
        if (lookRight)
        {
            // Set first so that Update stops starting End while this long sequence runs.
            doneBoi = true;
            bedhead.GetComponent<Animation>().Play();
            bedhead.GetComponent<AudioSource>().Play();
            this.gameObject.GetComponent<eyelids1>().enabled = false;
            breatheHead.SetActive(true);
            yield return new WaitForSeconds(5f);
            breatheHead.SetActive(false);
            breatheEnd.SetActive(true);
            bedlam.SetActive(true);
            botLid.GetComponent<Animation>().Play("endingBot");
            topLid.GetComponent<Animation>().Play("endingTop");
            yield return new WaitForSeconds(12f);
            cabFrame.GetComponent<AudioSource>().Stop();
            endTitle.SetActive(true);
            endMusic.SetActive(true);
            yield return new WaitForSeconds(5f);
            endTitle.SetActive(false);
            yield return new WaitForSeconds(3f);
            // Each credit card shows for 5 seconds and is followed by a 3-second gap.
            credits1.SetActive(true);
            yield return new WaitForSeconds(5f);
            credits1.SetActive(false);
            yield return new WaitForSeconds(3f);
            credits2.SetActive(true);
            yield return new WaitForSeconds(5f);
            credits2.SetActive(false);
            yield return new WaitForSeconds(3f);
            credits3.SetActive(true);
            yield return new WaitForSeconds(5f);
            credits3.SetActive(false);
            yield return new WaitForSeconds(3f);
            credits4.SetActive(true);
            yield return new WaitForSeconds(5f);
            credits4.SetActive(false);
            yield return new WaitForSeconds(3f);
            thanks.SetActive(true);
            yield return new WaitForSeconds(7f);
            // Quit comes 64 seconds after doneBoi is set: 5 + 12 + 5 + 3, then four credit cards
            // of 5 + 3 each, then 7.
            Application.Quit();




        }
    }
}
