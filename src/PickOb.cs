/*
 * Handles a pickup point. A collider tagged "Player" that enters the trigger shows the hand
 * prompt, and leaving hides it again. Pick enables the Pickup audio source, shows ObActive and the
 * next point, hides the prompt and deactivates this object. It then calls
 * Level4chaseplayer.acitveob or Level5activedish.activeobdish on whichever of them is found in the
 * scene.
 */
using UnityEngine;

public class PickOb : MonoBehaviour
{
    public GameObject PickHand,ObActive,NextPointActive;
    public AudioSource Pickup;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        ObActive.SetActive(false);
        NextPointActive.SetActive(false);
        PickHand.SetActive(false);
        Pickup.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider col){

        if (col.gameObject.tag.Equals("Player"))
        {

            PickHand.SetActive(true);

        }

    }
     public void OnTriggerExit(Collider col){

        if (col.gameObject.tag.Equals("Player"))
        {

            PickHand.SetActive(false);

        }


    }

    public void Pick(){
        Pickup.enabled = true;
         ObActive.SetActive(true);
          NextPointActive.SetActive(true);
          PickHand.SetActive(false);
          this.gameObject.SetActive(false);
          if(FindObjectOfType<Level4chaseplayer>()){
              FindObjectOfType<Level4chaseplayer>().acitveob();
          }
           if(FindObjectOfType<Level5activedish>()){
              FindObjectOfType<Level5activedish>().activeobdish();
          }

    }
}
