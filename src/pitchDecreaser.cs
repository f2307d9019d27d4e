using UnityEngine;

public class pitchDecreaser : MonoBehaviour
{
    private AudioSource audioSource;

    public int startingPitch = 1;
    public int timeToDecrease = 5;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.pitch = startingPitch;
    }

    // Update is called once per frame
    void Update()
    {
        if (audioSource.pitch > 0)
        {
            // Linear fall: startingPitch 1 over timeToDecrease 5 loses 0.2 per second, reaching 0
            // after 5 s.
            audioSource.pitch -= (Time.deltaTime * startingPitch) / timeToDecrease;
        }
    }
}
