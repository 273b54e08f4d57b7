using UnityEngine;

public class Rot : MonoBehaviour
{
    public Vector3 Setvalue;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns Setvalue × 5 degrees each frame, e.g. (0,1,0) gives 5° per frame. This ignores
        // deltaTime and timeScale, so it keeps turning while paused.
        transform.Rotate(Setvalue*5f);
    }
}
