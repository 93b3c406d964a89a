using UnityEngine;

public class RotateWheels : MonoBehaviour
{
    public int xVal;
    public int yVal;
    public int zVal;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Degrees per frame, so speed follows frame rate: 2 at 60 fps is 120° a second.
        this.transform.Rotate(xVal, yVal, zVal);

    }
}
