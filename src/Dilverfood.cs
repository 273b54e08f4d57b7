using UnityEngine;

public class Dilverfood:MonoBehaviour
{
    public GameObject firstob, secondob;
    // Start is called before the first frame update
    void Start()
    {
        firstob.SetActive(true);
        secondob.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Swaps to the second look; calling it again changes nothing.
    /// </summary>
    public void pick()
    {
        firstob.SetActive(false);
        secondob.SetActive(true);
    }
}
