// The start, a stand-in for what Unity does with the scripts: the build list, each scene's objects
// wired into the scripts' fields as a scene file would, the frames, and the player's taps and walks
// read as commands (one a line). No game rule lives here.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// These materials are shared by the menu and every level, so a colour index means the same
    /// material in both; the menu gets one flag per entry.
    /// </summary>
    static readonly Material[] colors = { new Material("Red"), new Material("Blue"), new Material("Green"), new Material("Yellow") };
    static readonly AudioClip click = new AudioClip { name = "click" };
    /// <summary>
    /// This is the collider of the last level built, passed as the argument of enter and exit
    /// commands. It is null until a level is built and stays set after a later menu load.
    /// </summary>
    static Collider player;
    /// <summary>
    /// Build sets loaded when a scene arrives and Step reads it; the quitting event sets quit,
    /// which ends Run's loop.
    /// </summary>
    static bool loaded, quit;

    public static void Main()
    {
        // The menu is built before the first command is read.
        Begin(0);
        string line;
        // Commands are read until the input ends or a command makes the game quit. The result is
        // checked after the line has run, so the quitting command still finishes.
        while ((line = Console.ReadLine()) != null && Run(line)) { }
    }

    /// <summary>Sets the build list and loads the scene at that build index.</summary>
    public static void Begin(int scene)
    {
        // Build index 0 is Menu and 1 to 10 are Level1 to Level10. LoadScene logs a message and
        // loads nothing for any other index.
        SceneManager.buildList = new[] { "Menu" }.Concat(Enumerable.Range(1, 10).Select(n => "Level" + n)).ToArray();
        // Removing before adding keeps a single subscription when Begin is called again, as each
        // test does; otherwise Build would run twice per load and make every object twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        Application.quitting -= Quitting;
        Application.quitting += Quitting;
        // Cleared so that a run which quit earlier can start again.
        quit = false;
        // LoadScene only marks the scene as pending; the scene is built at the end of the frame
        // that Step runs next.
        SceneManager.LoadScene(scene);
        Step();
    }

    static void Quitting() => quit = true;

    /// <summary>Runs one command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces count as one separator, and a blank line does nothing and keeps the game
        // running.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (word.Length == 0) return true;
        if (word[0] == "show" && word.Length == 1) Show();
        else if (word[0] == "wait")
        {
            // Seconds become frames of 0.02 s, rounded: wait 2.1 runs 105 frames, and a time that
            // is zero or negative runs none.
            if (word.Length == 2 && float.TryParse(word[1], CultureInfo.InvariantCulture, out var s))
                for (int i = 0; i < Math.Round(s / 0.02f); i++) Step();
            else Console.WriteLine("Unknown command: " + line);
        }
        else if ((word[0] == "enter" || word[0] == "exit") && word.Length == 2)
        {
            // Find sees only shown objects, so a hidden target is reported the same way as a
            // missing one.
            var target = GameObject.Find(word[1]);
            // This stands for the player walking into or out of the object's trigger. No frame
            // follows, so anything left to Start or Update waits for the next command that steps.
            if (target) target.SendMessage(word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", player);
            else Console.WriteLine("No shown object " + word[1]);
        }
        else if (word.Length == 2 || word.Length == 3 && int.TryParse(word[2], out _))
        {
            // The general form is an object, a method and an optional whole number. Because &&
            // binds before ||, three words are accepted only when the third parses.
            var target = GameObject.Find(word[0]);
            if (!target) Console.WriteLine("No shown object " + word[0]);
            else
            {
                // The message goes to every component that has the method, and a method without a
                // parameter ignores the number. One frame follows so that Update and due invokes
                // react.
                target.SendMessage(word[1], word.Length == 3 ? int.Parse(word[2]) : null);
                Step();
            }
        }
        else Console.WriteLine("Unknown command: " + line);
        // The flag is checked after every command, because any command can reach Application.Quit.
        return !quit;
    }

    // One frame of 0.02 s, and one more after a scene load so that its Start has run.
    static void Step()
    {
        // The scene load happens at the end of this frame, after Start and Update, so the new
        // objects would not start until another frame runs.
        Engine.Frame(0.02f);
        // A loop rather than one extra frame, so a load requested during that extra frame is also
        // built and started.
        while (loaded)
        {
            loaded = false;
            Engine.Frame(0.02f);
        }
    }

    /// <summary>
    /// Prints the active scene's name, then one line per object in the order the objects were made,
    /// hidden ones included. Each line adds the quoted text, open or locked, the material name,
    /// sound on or off, and the rotation only when it is not zero.
    /// </summary>
    static void Show()
    {
        Console.WriteLine(SceneManager.GetActiveScene().name);
        foreach (var o in Engine.objects)
        {
            var line = o.name + (o.activeSelf ? " shown" : " hidden");
            var turn = o.transform.eulerAngles;
            if (o.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
            if (o.GetComponent<Button>() is Button button) line += button.interactable ? " open" : " locked";
            if (o.GetComponent<Renderer>()?.material is Material look) line += " " + look.name;
            if (o.GetComponent<AudioSource>() is AudioSource sound) line += sound.enabled ? " sound on" : " sound off";
            if (turn.x != 0 || turn.y != 0 || turn.z != 0) line += " rotation " + turn;
            Console.WriteLine(line);
        }
    }

    static GameObject Make(string name, bool shown = true)
    {
        var o = new GameObject(name);
        // Set after creation, so components added later go onto an object that is already shown or
        // hidden.
        o.SetActive(shown);
        return o;
    }

    /// <summary>
    /// The scene manager calls this after clearing the previous scene's objects and invokes, so
    /// each scene is built from nothing.
    /// </summary>
    static void Build(Scene scene, LoadSceneMode mode)
    {
        // This makes Step run one more frame, so the new scripts get Start.
        loaded = true;
        // Made first in every scene, so AdsCallerManager.Instance points at this scene's object
        // before any scene script is added.
        Make("Ads").AddComponent<AdsCallerManager>();
        if (scene.buildIndex == 0) BuildMenu();
        else BuildLevel(scene.buildIndex);
    }

    static void BuildMenu()
    {
        var menuObject = Make("Menu");
        var menu = menuObject.AddComponent<Menu>();
        menuObject.AddComponent<AudioSource>();
        menu.Coins = Make("Coins").AddComponent<Text>();
        menu.price = Make("Price").AddComponent<Text>();
        menu.color = colors;
        menu.buttonsound = click;
        menu.hostess = Make("Hostess");
        menu.hostess.AddComponent<Renderer>();
        // One flag per colour: Flag0 for index 0, and so on up to Flag3.
        menu.flags = Enumerable.Range(0, colors.Length).Select(i => Make("Flag" + i)).ToArray();
        menu.not_enough_cash = Make("NotEnoughCash", false);
        menu.no_vedio_availbe = Make("NoVideo", false);
        menu.lock_img = Make("Lock");
        menu.price_box = Make("PriceBox");
        menu.play_btn = Make("Play");
        // Range(2, 9) gives 2 to 10, so Level2 to Level10 get buttons and Level1 gets none; all of
        // them start locked.
        menu.lockbtn = Enumerable.Range(2, 9).Select(n => Make("Level" + n).AddComponent<Button>()).ToArray();
        foreach (var button in menu.lockbtn) button.interactable = false;
    }

    static void BuildLevel(int n)
    {
        var gameplayObject = Make("Gameplay");
        var gameplay = gameplayObject.AddComponent<Gameplay>();
        gameplayObject.AddComponent<AudioSource>();
        // A 60-second countdown and 100 coins for a clear, the values the tests check.
        gameplay.time = 60;
        gameplay.RewardLevel = 100;
        gameplay.color = colors;
        gameplay.buttonsound = click;
        gameplay.TimeText = Make("Time").AddComponent<Text>();
        gameplay.clearedscreen = Make("Cleared");
        gameplay.FailedScreen = Make("Failed");
        gameplay.PauseScreen = Make("Paused");
        gameplay.getextratime = Make("ExtraTime");
        gameplay.Joystick = Make("Joystick");
        var canvas = Make("Canvas");

        var playerObject = Make("Player");
        playerObject.tag = "Player";
        // Kept so that enter and exit commands can pass it as the player's collider.
        player = playerObject.AddComponent<Collider>();
        var walker = playerObject.AddComponent<CharacterAnimation>();
        playerObject.AddComponent<Animation>();
        walker.walksound = playerObject.AddComponent<AudioSource>();
        var model = Make("PlayerModel");
        model.tag = "player_1";
        // The chosen colour shows on this renderer, as the tests read it.
        model.AddComponent<Renderer>();

        var pickObject = Make("PickPoint");
        var pick = pickObject.AddComponent<PickOb>();
        pickObject.AddComponent<Collider>();
        pick.Pickup = pickObject.AddComponent<AudioSource>();
        pick.PickHand = Make("PickHand");
        pick.ObActive = Make("Food");
        pick.NextPointActive = Make("DropPoint");
        // The drop point is the object the pick point shows next. It holds the drop script, a
        // collider for its trigger and its own sound.
        var drop = pick.NextPointActive.AddComponent<DropOb>();
        pick.NextPointActive.AddComponent<Collider>();
        drop.Dropsound = pick.NextPointActive.AddComponent<AudioSource>();

        var tray = Make("Tray").AddComponent<Dilverfood>();
        tray.firstob = Make("TrayFood");
        tray.secondob = Make("TrayServed");
        // Rot receives the axis (0, 1, 0); show prints the coin's rotation once it is not zero.
        Make("Coin").AddComponent<Rot>().Setvalue = new Vector3(0, 1, 0);

        // Only levels 3, 4 and 5 get extra objects: a helper wired to the player, the canvas and a
        // serve animation; a chaser with its two clips; and a dish spot.
        if (n == 3)
        {
            var helper = Make("Helper").AddComponent<TapissueResolve>();
            helper.Player = playerObject;
            helper.canvasoff = canvas;
            helper.animationob = Make("ServeAnimation");
        }
        if (n == 4)
        {
            var chase = Make("Chase").AddComponent<Level4chaseplayer>();
            chase.chaseplayer = Make("Chaser");
            chase.chaseplayer.AddComponent<Animation>();
            chase.chaseplayernegtive = Make("ChaserWaiting");
            chase.walkchase = new AnimationClip { name = "chasewalk" };
            chase.idlechase = new AnimationClip { name = "chaseidle" };
        }
        if (n == 5) Make("DishSpot").AddComponent<Level5activedish>().acitvedish = Make("Dish");
    }
}
