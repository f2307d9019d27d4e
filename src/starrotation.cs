using UnityEngine;

public class starrotation : MonoBehaviour
{

    Bounds bound;

    public float speed = 75f;

    // Update is called once per frame
    void Update()
    {
        // Adds speed degrees per second about Z, independent of frame rate.
        transform.eulerAngles += new Vector3(0, 0, 1) * Time.deltaTime * speed;
    }
}
