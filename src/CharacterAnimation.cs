/*
 * Cross-fades the walk or idle clips, turns the walk sound on only while moving, and passes each
 * state change to any Level4chaseplayer in the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharacterAnimation : MonoBehaviour 
{
	Animation  anim;
	public AudioSource walksound;

	void Start () 
	{
		
		anim = GetComponentInChildren<Animation>();

		walksound.enabled = false;

	}
	public void OnMove()
	{
		int level = SceneManager.GetActiveScene().buildIndex;
		// Scenes at build index 2 or 10 use the barrow walk clip instead.
		if( level.Equals(2)|| level.Equals(10))
		{
			anim.CrossFade("walkbarrow");	// activate barrow and pitch fork animation
		}
		else
		{
			anim.CrossFade("walk");	
		}

		// Skipped when the scene has no Level4chaseplayer.
		if(FindObjectOfType<Level4chaseplayer>())
		FindObjectOfType<Level4chaseplayer>().walk();
		walksound.enabled = true;
	}
	public void idle()
	{
		anim.CrossFade("Idle");
		walksound.enabled = false;
		if(FindObjectOfType<Level4chaseplayer>())
		FindObjectOfType<Level4chaseplayer>().idle();

	}
}
