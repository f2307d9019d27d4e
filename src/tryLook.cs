using UnityEngine;

public class tryLook : MonoBehaviour
{
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;

    public float minimumX = -15F;
    public float maximumX = 45F;

    public float minimumY = -60F;
    public float maximumY = 60F;

    float rotationY = 0F;
    float rotationX = 0F;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    // Update is called once per frame
    void Update()
    {
        rotationX += Input.GetAxis("Mouse X") * sensitivityX;
        // Clamping the running total means turning back from a limit responds at once.
        rotationX = Mathf.Clamp(rotationX, minimumX, maximumX);

        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
        rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
        // Pitch is negated so moving the mouse up tilts the view up.
        transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape unlocks and shows the cursor.
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }
    }
}
