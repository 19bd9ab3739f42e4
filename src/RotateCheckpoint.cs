using UnityEngine;

public class RotateCheckpoint : MonoBehaviour
{
    public bool rotateX;
    public bool rotateY;
    public bool rotateZ;
    public float rotateSpeed = 2;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        rotateMethod();
    }
    void rotateMethod()
    {
        // Only the first enabled axis spins. rotateSpeed is degrees per frame, so the spin rate
        // follows the frame rate.
        if (rotateX)
        {
            transform.Rotate(rotateSpeed, 0, 0);

        }else if (rotateY)
        {
            transform.Rotate(0, rotateSpeed, 0);
        }else if (rotateZ)
        {
            transform.Rotate(0, 0, rotateSpeed);
        }
    }
}
