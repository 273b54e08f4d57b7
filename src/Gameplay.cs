/*
 * Runs one level's countdown and its end screens. Start paints the player with the color index the
 * menu saved, hides every panel and sets Time.timeScale back to 1. Update then counts time down
 * and, once it is below 0.1, hides the joystick and schedules GetExtraLife two seconds later.
 * Failing, clearing and pausing freeze play with Time.timeScale = 0, and flagcleared lets only the
 * first fail or clear make its ad call. The extra-time panel leads to YesGetExtra, which asks for
 * a rewarded ad, while YesGetExtragiven puts back 60 seconds and the joystick.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gameplay : MonoBehaviour
{
    /// <summary>
    /// Seconds left, set in the Inspector; Update subtracts scaled deltaTime, so the count stands
    /// still while timeScale is 0.
    /// </summary>
    public float time;
    public Text TimeText;
    public GameObject clearedscreen, FailedScreen, PauseScreen,getextratime,Joystick;
    public GameObject player;
    public int RewardLevel;
    public Material ApplyTexture,OriginalTexture,ChangeTexture;    public AudioClip buttonsound; private int flagcleared, flagextratime; public Material[] color;
    
    void Start()
    {
        

        player = GameObject.FindGameObjectWithTag("player_1");
        // The saved index picks the material. When PlayerPrefs has no color_selected, GetInt
        // returns 0 and color[0] is used, and an index past the end of the array leaves the
        // material unchanged.
        for (int a = 0; a < color.Length; a++)
        {

            if (a == PlayerPrefs.GetInt("color_selected"))
            {

                player.GetComponent<Renderer>().material = color[a];



            }

        }

        // Time.timeScale is global and survives scene loads, so the 0 set by pause, clear or fail has
        // to be put back here.
        Time.timeScale = 1;

        clearedscreen.SetActive(false);
        PauseScreen.SetActive(false);
        FailedScreen.SetActive(false);
        getextratime.SetActive(false);

        flagcleared = 0;
        flagextratime = 0;
             
    }

    void Update()
    { 
     
        time -= Time.deltaTime;
        // Rounds to the nearest whole second, so 4.6 seconds left shows as "5S".
        TimeText.text = Mathf.RoundToInt(time) + "S";

        // flagextratime makes the extra-time offer get scheduled only once per run-out. Clamping to 0
        // keeps the display at "0S".
        if (time< 0.1)
        {
            if (flagextratime.Equals(0))
            {
                Invoke("GetExtraLife", 2f);
                //get extra life
                Joystick.SetActive(false);
                flagextratime = 1;
            }
            
            time = 0;
        }
    }




    public void ButtonSound()
    {

        GetComponent<AudioSource>().PlayOneShot(buttonsound);
    }



    public void FailedLevel() {
        FailedScreen.SetActive(true);
        Time.timeScale = 0f;
        // clearLevel checks the same flag, so after a fail a later clear pays no coins and makes
        // no ad call, and the other way round.
        if (flagcleared.Equals(0))
        {
            AdsCallerManager.Instance.LevelFailedAdCall();
            flagcleared = 1;
        }
        // With the countdown stopped above, cancelling a pending GetExtraLife keeps the offer off
        // this screen.
        CancelInvoke();
    }


    public void clearLevel()
    {
        clearedscreen.SetActive(true);
        Time.timeScale = 0f;
        // Stores 1 under the scene's name. Menu reads the keys "Level1" to "Level10" to make level
        // buttons clickable, so a scene named "Level3" unlocks the third button.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
        

        if (flagcleared.Equals(0))
        {
            
            // With 200 coins and RewardLevel 50, the stored total becomes 250.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + RewardLevel);
            

            flagcleared = 1;

            AdsCallerManager.Instance.LevelCompleteAdCall();

        }
        CancelInvoke();
    }
    public void pauselevel()
    {
        PauseScreen.SetActive(true);
        Time.timeScale = 0f;
        
        GetComponent<AudioSource>().PlayOneShot(buttonsound);

        AdsCallerManager.Instance.PauseAdCall();

    }
    public void Resumelevel()
    {
        PauseScreen.SetActive(false);
        Time.timeScale = 1f;
        GetComponent<AudioSource>().PlayOneShot(buttonsound);

    }

    public void GetExtraLife(){
        getextratime.SetActive(true);
        CancelInvoke();
    }

    public void YesGetExtra(){

        AdsCallerManager.Instance.RewardedAdShowMultiple();
    }

    /// <summary>
    /// Gives 60 s and clears flagextratime, so running out again brings the offer back.
    /// </summary>
    public void YesGetExtragiven()
    {

        time = 60f;
        getextratime.SetActive(false);
        flagextratime = 0;
        Joystick.SetActive(true);
    }




    public void Restart()
    {
        flagcleared = 0;
        GetComponent<AudioSource>().PlayOneShot(buttonsound);
        int currentscence = SceneManager.GetActiveScene().buildIndex;

        SceneManager.LoadScene(currentscence);
    }

    public void Menubtn()
    {
        SceneManager.LoadScene(0);
        GetComponent<AudioSource>().PlayOneShot(buttonsound);
    }

    public void Next()
    {
        int currentscence = SceneManager.GetActiveScene().buildIndex;
        // Loads the next scene in build order, so build index 3 leads to index 4.
        SceneManager.LoadScene(currentscence + 1);
        GetComponent<AudioSource>().PlayOneShot(buttonsound);
    }
}
