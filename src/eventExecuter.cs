using System.Collections;
using UnityEngine;

public class eventExecuter : MonoBehaviour
{
    public float seconds;

    public bool done3 = false;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(RunEvents());
    }

    public IEnumerator RunEvents()
    {
        // Lets the room's events play out before the cabinet loop may begin.
        yield return new WaitForSeconds(seconds);
        done3 = true;
    }
}
