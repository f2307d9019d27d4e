/*
 * Makes the attached Light flicker with an endless coroutine: after a random wait of up to
 * maxSeconds, it sets the light's range to a random value from 1 to 2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tvFlicker : MonoBehaviour
{
    private Light tvLight;
    public float maxSeconds = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        tvLight = GetComponent<Light>();
        StartCoroutine(Flicker());
    }

    public IEnumerator Flicker()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(0.0f, maxSeconds));
            tvLight.range = Random.Range(1.0f, 2.0f);
        }
    }
}
