/*
 * Drives the example's command reader through whole play sessions and checks the printed lines and
 * saved values. Most tests reset the saved values and the menu's static colour choice, load a
 * scene through Game.Begin, feed commands with Play, which captures what they print, and match
 * exact lines with Shows. Timings are checked by counting frames of 0.02 s: one wait stops just
 * short of a deadline and a second one goes just past it. The engine, scene manager, saved values
 * and console are all static, so the tests depend on Begin starting afresh and on running one at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job of ../shared/GAME.md played through the example's scenes and commands.</summary>
public class JobTests
{
    // A new run: nothing saved, the first colour chosen, the scene at that build index loaded.
    static void Begin(int scene)
    {
        // Static state survives from one test to the next, so the saved values and the menu's
        // static colour index are reset by hand before Game.Begin rebuilds the scene.
        PlayerPrefs.DeleteAll();
        Menu.value_r = 0;
        Game.Begin(scene);
    }

    // Runs the commands and gives back the lines they printed.
    static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        // Output stays redirected after the call. Each Play swaps in a fresh writer, so it returns
        // only the lines its own commands printed, and the split leaves an empty last entry after
        // the final newline.
        Console.SetOut(output);
        foreach (var command in commands) Game.Run(command);
        return output.ToString().Split(Environment.NewLine);
    }

    static void Shows(string[] output, params string[] lines)
    {
        // Contains on an array matches whole elements, so each expected string must be a complete
        // printed line.
        foreach (var line in lines) Assert.Contains(line, output);
    }

    [Fact]
    public void Colour_cycles_both_ways_and_only_the_first_is_open()
    {
        Begin(0);
        // Left from colour 0 wraps to the last index, 3, which is the Yellow material. Its flag
        // shows, along with its price of 1500 and the lock in place of Play.
        Shows(Play("Menu onclick_left", "show"), "Hostess shown Yellow", "Flag3 shown", "Flag0 hidden",
            "Price shown \"1500\"", "Lock shown", "PriceBox shown", "Play hidden");
        Assert.Equal(3, PlayerPrefs.GetInt("color_selected"));
        // Right from 3 wraps back to 0, the colour owned from the start: price 0, no lock, and
        // Play shown.
        Shows(Play("Menu onclick_right", "show"), "Hostess shown Red", "Flag0 shown", "Flag3 hidden",
            "Price shown \"0\"", "Lock hidden", "PriceBox hidden", "Play shown");
        // Another right reaches colour 1, Blue, whose price of 500 the next test relies on.
        Shows(Play("Menu onclick_right", "show"), "Hostess shown Blue", "Price shown \"500\"", "Lock shown");
    }

    [Fact]
    public void Buying_takes_the_price_or_says_not_enough_cash()
    {
        Begin(0);
        // One video gives 500 coins. Two rights then reach colour 2, which 500 coins cannot buy,
        // so the message shows and the lock stays.
        Shows(Play("Menu RewardVideo", "Menu onclick_right", "Menu onclick_right", "Menu onclick_buy", "show"),
            "NotEnoughCash shown", "Coins shown \"500\"", "Lock shown");
        // The message has hidden itself again after the 105 frames of wait 2.1.
        Shows(Play("wait 2.1", "show"), "NotEnoughCash hidden");
        // Left goes back to colour 1, priced 500, so the 500 coins buy it exactly and leave 0.
        Shows(Play("Menu onclick_left", "Menu onclick_buy", "show"), "Coins shown \"0\"", "Lock hidden", "Play shown");
    }

    [Fact]
    public void Menu_shows_saved_coins_and_opens_the_level_after_a_cleared_one()
    {
        // The values are set before the scene is built, so the menu reads them when it starts; a
        // cleared Level4 opens Level5 and no other level.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Coins", 700);
        PlayerPrefs.SetInt("Level4", 1);
        Game.Begin(0);
        Shows(Play("show"), "Coins shown \"700\"", "Level5 shown open", "Level4 shown locked", "Level6 shown locked");
    }

    [Fact]
    public void Level_selection_shows_the_ad_and_loads_3_seconds_later()
    {
        Begin(0);
        // The command's own frame plus the 145 frames of wait 2.9 make 2.92 s, short of the 3 s
        // delay; the 10 frames of wait 0.2 bring the total to 3.12 s and the load.
        Shows(Play("Menu LevelSelection 2", "wait 2.9"), "Ad video");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Play("wait 0.2");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Four_videos_give_coins_then_no_video_shows()
    {
        Begin(0);
        var output = Play("Menu RewardVideo", "Menu RewardVideo", "Menu RewardVideo", "Menu RewardVideo", "show");
        // Four videos at 500 coins each give 2000.
        Assert.Equal(4, output.Count(line => line == "Ad rewardedVideo"));
        Shows(output, "Coins shown \"2000\"", "NoVideo hidden");
        // The fifth request shows no ad and leaves the coins as they were; the no-video message
        // shows instead.
        output = Play("Menu RewardVideo", "show");
        Assert.DoesNotContain("Ad rewardedVideo", output);
        Shows(output, "Coins shown \"2000\"", "NoVideo shown");
        Shows(Play("wait 2.1", "show"), "NoVideo hidden");
    }

    [Fact]
    public void Exit_shows_an_ad_and_quit_ends_the_game()
    {
        Begin(0);
        Shows(Play("Menu Exitad"), "Ad video");
        // Run returns false once the quitting event has fired during the command.
        Assert.False(Game.Run("Menu QuitYes"));
    }

    [Fact]
    public void Studio_links_open_their_pages()
    {
        Begin(0);
        // Index 0 is the first line the command printed, the Open line from the stub.
        Assert.StartsWith("Open https://www.facebook.com/", Play("Menu facebook")[0]);
        Assert.StartsWith("Open https://www.instagram.com/", Play("Menu Instagram")[0]);
        Assert.StartsWith("Open https://twitter.com/", Play("Menu twitter")[0]);
        Assert.StartsWith("Open https://play.google.com/", Play("Menu rateus")[0]);
    }

    [Fact]
    public void Buttons_sound_in_menu_and_level()
    {
        Begin(0);
        Shows(Play("Menu ButtonSound"), "Menu sounds click");
        // Begin starts a new run in Level1, whose Gameplay object has its own audio source.
        Begin(1);
        Shows(Play("Gameplay ButtonSound"), "Gameplay sounds click");
    }

    [Fact]
    public void Player_wears_the_colour_chosen_in_the_menu()
    {
        Begin(0);
        // The 3.1 s wait passes the 3 s load delay, so the colour chosen in the menu is checked on
        // the level's PlayerModel.
        Shows(Play("Menu onclick_left", "Menu LevelSelection 1", "wait 3.1", "show"), "Level1", "PlayerModel shown Yellow");
    }

    [Fact]
    public void Countdown_hides_the_joystick_at_0_and_offers_extra_time_2_seconds_later()
    {
        Begin(1);
        Shows(Play("show"), "Time shown \"60S\"");
        // 2950 frames later one second is left and the joystick is still shown. One more second
        // reaches 0 and hides it, and the extra-time offer follows two seconds after that.
        Shows(Play("wait 59", "show"), "Time shown \"1S\"", "Joystick shown");
        Shows(Play("wait 1", "show"), "Time shown \"0S\"", "Joystick hidden", "ExtraTime hidden");
        Shows(Play("wait 2", "show"), "ExtraTime shown");
    }

    [Fact]
    public void Extra_time_gives_60_seconds_and_the_offer_comes_back()
    {
        Begin(1);
        // The stub's ad finishes at once, so the reward runs inside the YesGetExtra command: the
        // clock is back at 60 and the offer is hidden. Another 62 s bring the offer back.
        Shows(Play("wait 62", "Gameplay YesGetExtra", "show"), "Ad rewardedVideo", "Time shown \"60S\"",
            "ExtraTime hidden", "Joystick shown");
        Shows(Play("wait 62", "show"), "ExtraTime shown", "Joystick hidden");
    }

    [Fact]
    public void Fail_shows_its_ad_once_cancels_the_offer_and_gives_no_coins()
    {
        Begin(1);
        // The second FailedLevel must not show a second ad, and a clear after a fail must add no
        // coins.
        var output = Play("wait 60", "Gameplay FailedLevel", "Gameplay FailedLevel", "wait 3", "show");
        Assert.Single(output, line => line == "Ad video");
        Shows(output, "Failed shown", "ExtraTime hidden");
        Play("Gameplay clearLevel");
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Begin(1);
        // After a fail at 30 s the countdown must stay at 30, and the offer must not show even
        // after the time it would otherwise have appeared.
        Shows(Play("wait 30", "Gameplay FailedLevel", "wait 33", "show"), "Time shown \"30S\"", "ExtraTime hidden");
    }

    [Fact]
    public void Pause_holds_the_countdown_and_pending_invokes()
    {
        Begin(1);
        // The stub's invoke clock advances by the scaled delta time, so during the pause neither
        // the countdown nor the clear queued by the drop moves. After resuming, 2.1 s reach the
        // clear and the time reads 58S.
        Shows(Play("PickPoint Pick", "enter DropPoint", "Gameplay pauselevel", "wait 5", "show"), "Ad video",
            "Paused shown", "Time shown \"60S\"", "Cleared hidden");
        Shows(Play("Gameplay Resumelevel", "wait 2.1", "show"), "Paused hidden", "Cleared shown", "Time shown \"58S\"");
    }

    [Fact]
    public void Picking_up_shows_the_food_and_the_drop_point()
    {
        Begin(1);
        Shows(Play("enter PickPoint", "show"), "PickHand shown");
        Shows(Play("exit PickPoint", "show"), "PickHand hidden");
        Shows(Play("enter PickPoint", "PickPoint Pick", "show"), "Food shown", "DropPoint shown sound off",
            "PickPoint hidden sound on", "PickHand hidden");
        // The pick point hid itself, so Find no longer sees it.
        Shows(Play("PickPoint Pick"), "No shown object PickPoint");
        Begin(4);
        // On level 4 the pick also starts the chaser, and on level 5 it shows the dish.
        Shows(Play("PickPoint Pick", "show"), "Chaser shown", "ChaserWaiting hidden");
        Begin(5);
        Shows(Play("show"), "Dish hidden");
        Shows(Play("PickPoint Pick", "show"), "Dish shown");
    }

    [Fact]
    public void Delivering_clears_the_level_2_seconds_later_and_adds_coins_once()
    {
        Begin(1);
        // enter runs no frame, so the 2 s delay is still unmet after the 95 frames of wait 1.9.
        // The next 10 frames pass it, and the clear shows with its ad.
        Shows(Play("PickPoint Pick", "enter DropPoint", "wait 1.9", "show"), "DropPoint shown sound on", "Cleared hidden");
        Shows(Play("wait 0.2", "show"), "Ad video", "Cleared shown", "Time shown \"58S\"");
        // The countdown stopped at the clear, so it still reads 58S five seconds later.
        Shows(Play("wait 5", "show"), "Time shown \"58S\"");
        Play("Gameplay clearLevel");
        // The coins are the RewardLevel of 100 set in BuildLevel, and Level1 is saved as cleared.
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void Helper_swaps_in_the_serve_animation_and_the_clear_takes_5_seconds()
    {
        Begin(3);
        // Level 3's helper hides the player and the canvas and shows the serve animation, and the
        // clear waits 5 s where other levels wait 2.
        Shows(Play("PickPoint Pick", "enter DropPoint", "wait 4.9", "show"), "Player hidden sound off",
            "Canvas hidden", "ServeAnimation shown", "Cleared hidden");
        Shows(Play("wait 0.2", "show"), "Cleared shown");
    }

    [Fact]
    public void Serving_swaps_the_tray()
    {
        Begin(1);
        Shows(Play("Tray pick", "show"), "TrayFood hidden", "TrayServed shown");
    }

    [Fact]
    public void Walking_plays_walk_and_its_sound_and_idle_stops_them()
    {
        Begin(1);
        Shows(Play("Player OnMove", "show"), "Player plays walk", "Player shown sound on");
        Shows(Play("Player idle", "show"), "Player plays Idle", "Player shown sound off");
        Begin(4);
        // On level 4 the chaser's clips follow the player's walk and idle.
        Shows(Play("Player OnMove", "Player idle"), "Chaser plays chasewalk", "Chaser plays chaseidle");
    }

    [Fact]
    public void Only_level_2_and_10_walk_with_the_barrow()
    {
        // Each pass calls Begin, so every level is built afresh.
        for (int level = 1; level <= 10; level++)
        {
            Begin(level);
            Shows(Play("Player OnMove"), level == 2 || level == 10 ? "Player plays walkbarrow" : "Player plays walk");
        }
    }

    [Fact]
    public void Coin_turns_5_degrees_a_frame()
    {
        Begin(1);
        // The extra frame in Begin already ran one Update and wait 0.1 adds five more, so six
        // turns of 5 degrees give 30.
        Shows(Play("wait 0.1", "show"), "Coin shown rotation (0, 30, 0)");
    }

    [Fact]
    public void Restart_next_and_menu_load_their_scenes()
    {
        Begin(1);
        // Restart after 10 s builds Level1 again, so the countdown is back at 60.
        Shows(Play("wait 10", "Gameplay Restart", "show"), "Level1", "Time shown \"60S\"");
        Play("Gameplay Next");
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        Play("Gameplay Menubtn");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }
}
