/*
 * When a "Player"-tagged collider enters this trigger, it enables the drop sound and clears the
 * level after a delay, which is longer when a TapissueResolve exists in the scene.
 */
using UnityEngine;

public class DropOb : MonoBehaviour
{
    public AudioSource Dropsound;
    void Start()
    {
        Dropsound.enabled = false;
    }

    void Update()
    {

    }

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            Dropsound.enabled = true;
            if (FindObjectOfType<TapissueResolve>())
            {
                // Invoke calls LevelCleared by name after 5 seconds, versus 2 seconds below.
                Invoke("LevelCleared", 5f);
                FindObjectOfType<TapissueResolve>().getactive();
            }
            else
            {
                Invoke("LevelCleared", 2f);
            }
        }
    }
    void LevelCleared()
    {
        FindObjectOfType<Gameplay>().clearLevel();
    }
}
