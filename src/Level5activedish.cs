using UnityEngine;

public class Level5activedish : MonoBehaviour
{
    public GameObject acitvedish;
    // Start is called before the first frame update
    void Start()
    {
        // Stays hidden until PickOb.Pick calls activeobdish.
        acitvedish.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void  activeobdish(){

        acitvedish.SetActive(true);
    }
}
