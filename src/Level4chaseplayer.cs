using UnityEngine;

public class Level4chaseplayer : MonoBehaviour
{
    public GameObject chaseplayer,chaseplayernegtive;
    public AnimationClip walkchase,idlechase;
    // Start is called before the first frame update
    void Start()
    {
        chaseplayer.SetActive(false);
        chaseplayernegtive.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void walk(){
        // Clips are played by name, so they must be in chaseplayer's Animation component.
        chaseplayer.GetComponent<Animation>().Play(walkchase.name);
    }
    public void idle(){
        chaseplayer.GetComponent<Animation>().Play(idlechase.name);
    }
    public void acitveob(){
        chaseplayer.SetActive(true);
        chaseplayernegtive.SetActive(false);
    }
}
