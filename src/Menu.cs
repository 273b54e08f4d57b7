/*
 * Drives the main menu: level buttons, a four-color hostess picker with a coin shop,
 * rewarded-video requests and outside links. Every frame, Update polls PlayerPrefs to refresh the
 * coin and price text, show the current color and its flag, enable level buttons whose key is 1,
 * and switch the lock, price and play widgets. The static value_r is the picked color index; the
 * arrow buttons move it and onclick_buy stores the "unlock" key that Update then reads.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Menu : MonoBehaviour
{
    int levelget;
    public string[] levelname;

    public Button[] lockbtn;


    public Text Coins;
    public Text price;

    public Material[] color;
    public AudioClip buttonsound;
    public static bool RewardShow, reward_add;




    public GameObject hostess;
    public GameObject not_enough_cash;
    public GameObject no_vedio_availbe;
    public GameObject lock_img;
    public GameObject price_box;
    public GameObject play_btn;
    public static int value_r, color_value;
    public GameObject[] flags;
    // Start is called before the first frame update
    void Start()
    {

        levelget = 1;
      
        Time.timeScale = 1;
        
        // The names built here are "Level1" to "Level10"; Update uses them as PlayerPrefs keys,
        // one per lock button.
        levelname = new string[10];

        for (int i = 0; i < levelname.Length; i++)
        {

            levelname[i] = "Level" + (i + 1);


        }

        RewardShow = false;
        reward_add = false;

    }

    // Update is called once per frame
    void Update()
    {

        
        Coins.text = PlayerPrefs.GetInt("Coins").ToString();
        // The price is 500 times the index, so index 2 shows "1000" and index 0 shows "0".
        price.text = (value_r * 500).ToString();
        for (int a = 0; a < color.Length; a++)
        {

            if (a == value_r)
            {
                hostess.GetComponent<Renderer>().material = color[a];
                flags[a].SetActive(true);
                // The shown index is written as color_selected each frame, and Gameplay.Start
                // reads it to color the player.
                PlayerPrefs.SetInt("color_selected", value_r);
            }
            else
            {
                flags[a].SetActive(false);

            }
        }

        for (int i = 0; i < lockbtn.Length; i++)
        {

            // Buttons are only ever switched on here. A missing key reads as 0 and leaves the
            // button as it was set in the scene.
            if (PlayerPrefs.GetInt(levelname[i]).Equals(1))
            {

                lockbtn[i].interactable = true;

            }

        }

        // Index 0 counts as owned without any key; the other indexes need "unlock" plus the index,
        // such as "unlock2", set to 1.
        if (PlayerPrefs.GetInt("unlock" + value_r) == 1 )
        {
            lock_img.SetActive(false);
            price_box.SetActive(false);

            play_btn.SetActive(true);

        }

        else if (value_r == 0)
        {
            lock_img.SetActive(false);
            price_box.SetActive(false);

            play_btn.SetActive(true);
        }

        else
        {

            lock_img.SetActive(true);
            price_box.SetActive(true);

            play_btn.SetActive(false);
        }

        if (RewardShow == true)
        {
            no_vedio_availbe.SetActive(true);

            Invoke("OnCLiclvedio_button", 2f);
        }
    }

    public void OnCLiclvedio_button()
    {

        no_vedio_availbe.SetActive(false);
        RewardShow = false;
    }
    public void RewardVideo()
    {
        // A rewarded ad is offered only while the stored Watch count is below 4. Otherwise the
        // no-video panel shows for two seconds.
        if (PlayerPrefs.GetInt("Watch") < 4)
        {
            reward_add = true;
             AdsCallerManager.Instance.RewardedAdShowMultiple();
        }
        else
        {
            no_vedio_availbe.SetActive(true);
            Invoke("OnCLiclvedio_button", 2f);


        }
    }



    public void ButtonSound()
    {

        GetComponent<AudioSource>().PlayOneShot(buttonsound);
    }

    public void LevelSelection(int level)
    {

        levelget = level;
        reward_add = false;
        // The level number is used directly as the build index that LevelLoad opens after three
        // seconds.
        Invoke("LevelLoad", 3f);
        AdsCallerManager.Instance.LoadAdCall();


    }



    public void Exitad()
    {
        AdsCallerManager.Instance.LevelCompleteAdCall();

    }

    public void onclick_right()
    {

        // Cycles 0, 1, 2, 3 and back to 0, matching the four colors.
        if (value_r < 3)
        {
            value_r++;
        }
        else if (value_r == 3)
        {
            value_r = 0;
        }







    }

    public void onclick_left()
    {

        // Steps the other way, so 0 wraps to 3.
        if (value_r > 0)
        {
            value_r--;
        }
        else if (value_r == 0)
        {
            value_r = 3;
        }
    }


    public void onclick_buy()
    {
        // With 1200 coins and index 2, the cost is 1000, leaving 200.
        if (PlayerPrefs.GetInt("Coins") >= (500 * value_r))
        {
            PlayerPrefs.SetInt("Coins", (PlayerPrefs.GetInt("Coins") - (500 * value_r)));

            PlayerPrefs.Save();

            PlayerPrefs.SetInt("unlock" + value_r, 1);

        }

        else
        {
            not_enough_cash.SetActive(true);

            Invoke("not_E_cash", 2f);
        }
    }

    public void not_E_cash()
    {
        not_enough_cash.SetActive(false);
    }


    void LevelLoad()
    {
        SceneManager.LoadScene(levelget);
    }

    public void QuitYes()
    {

        Application.Quit();
    }

    public void facebook()
    {

        Application.OpenURL("https://www.facebook.com/Example-Studio-1000000000000000");

    }

    public void Instagram()
    {

        Application.OpenURL("https://www.instagram.com/examplestudio/?hl=en");

    }

    public void twitter()

    {
        Application.OpenURL("https://twitter.com/ExampleStudio?lang=en");

    }


    public void rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");

    }


}
