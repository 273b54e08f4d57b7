using UnityEngine;

public class TapissueResolve : MonoBehaviour
{
    public GameObject Player,canvasoff,animationob;
    // Start is called before the first frame update
    void Start()
    {
        animationob.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Swaps the player and canvas for the animation object. Nothing here switches them back.
    /// </summary>
    public void getactive(){

        Player.SetActive(false);
        canvasoff.SetActive(false);
        animationob.SetActive(true);

    }
}
