using UnityEngine;

public class FixCharacter : MonoBehaviour
{
    /// <summary>
    /// Parent-relative, not world, position.
    /// </summary>
    public Vector3 fixPos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reset every frame, undoing movement since the last Update.
        transform.localPosition = new Vector3(fixPos.x,fixPos.y,fixPos.z);
    }
}
