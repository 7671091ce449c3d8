// Does the engine's part for a player: runs frames while typed keys are held, clicks buttons,
// moves sliders, and reads back one line of what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Short names for the arrow keys and Return. Any other key word goes through Enum.Parse with
    /// case ignored, so "space" gives KeyCode.Space, and an unknown word throws.
    /// </summary>
    static readonly Dictionary<string, KeyCode> keyNames = new Dictionary<string, KeyCode>
    {
        ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["up"] = KeyCode.UpArrow,
        ["down"] = KeyCode.DownArrow, ["enter"] = KeyCode.Return,
    };

    public static string Begin()
    {
        // The status line prints floats with the current culture, and int.Parse in Do reads counts
        // with it. Fixing it to invariant keeps a value like 1.5 printing as "1.50" everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.scenes["Main Menu"] = Scenes.MainMenu;
        Engine.scenes["Hub World"] = Scenes.HubWorld;
        Engine.Load("Main Menu");
        // Load only builds the scene. This frame runs the Start methods, so the first status reads
        // started objects.
        Engine.Frame();
        return Status();
    }

    /// <summary>
    /// Keys with an optional frame count ("right 30", "right+space"), "wait N", "click NAME" or
    /// "slide NAME VALUE"; returns the status line.
    /// </summary>
    public static string Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Status();
        // Joining the remaining words keeps names with spaces whole, so "click Main Menu" looks
        // for the object "Main Menu".
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "wait":
                // A missing or non-numeric count makes int.Parse throw, and Program prints that as
                // "? " and the message.
                Hold(new KeyCode[0], int.Parse(rest));
                break;
            case "click":
                // Find sees only active objects and takes the first with that name. A button
                // inside a closed panel is skipped silently, and the frame still runs.
                GameObject.Find(rest)?.GetComponent<Button>()?.onClick.Invoke();
                Engine.Frame();
                break;
            case "slide":
                // The name is every word between the first and the last: "slide volume 0.5" sets
                // the slider on "volume" to 0.5.
                Slider slider = GameObject.Find(string.Join(" ", words[1..^1]))?.GetComponent<Slider>();
                if (slider != null) slider.value = float.Parse(words[^1], CultureInfo.InvariantCulture);
                Engine.Frame();
                break;
            default:
                KeyCode[] keys = words[0].Split('+').Select(k => keyNames.TryGetValue(k, out KeyCode key) ? key : Enum.Parse<KeyCode>(k, true)).ToArray();
                Hold(keys, words.Length > 1 ? int.Parse(words[1]) : 1);
                break;
        }
        // A frame that switched scene ends with the new scene loaded and fresh, its Start methods
        // not yet run. One more frame lets the status describe it started.
        if (Engine.fresh) Engine.Frame();
        return Status();
    }

    /// <summary>
    /// Keys count as held on every frame but as pressed down only on the first, so "right 30" is
    /// one press held for 30 frames. Both sets are emptied afterward so no key carries into the
    /// next command; a count of 0 runs no frame.
    /// </summary>
    static void Hold(KeyCode[] keys, int frames)
    {
        var held = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++)
        {
            Input.held = held;
            Input.down = i == 0 ? held : new HashSet<KeyCode>();
            Engine.Frame();
        }
        Input.held = Input.down = new HashSet<KeyCode>();
    }

    /// <summary>
    /// Includes inactive objects, which MenuStatus needs for the slider inside the hidden settings
    /// panel. Gives null when none exist, and the status then throws.
    /// </summary>
    static T One<T>() where T : Component => Object.FindObjectsOfType<T>(true).FirstOrDefault();

    /// <summary>
    /// Lists active objects only, joined by commas. A null from show drops that entry, as for
    /// checkpoints not showing the flag.
    /// </summary>
    static string List<T>(Func<T, string> show) where T : Component => string.Join(",", Object.FindObjectsOfType<T>().Select(show).Where(s => s != null));

    /// <summary>
    /// The first named panel that is active wins, so with two open the earlier name is reported.
    /// </summary>
    static string Open(params string[] panels) => panels.FirstOrDefault(name => GameObject.Find(name) != null) ?? "none";

    static string Status() => Engine.scene == "Main Menu" ? MenuStatus() : HubStatus();

    static string MenuStatus()
    {
        PlayMenu menu = One<PlayMenu>();
        VideoPlayer video = One<VideoPlayer>();
        return $"play={menu.buttonText.text} brains={menu.brainCount.text} panel={Open("settings", "controls")} slider={One<Slider>().value} video={video.url} playing={video.isPlaying}";
    }

    static string HubStatus()
    {
        PlayerMove player = One<PlayerMove>();
        SpriteRenderer look = player.GetComponent<SpriteRenderer>();
        Vector3 at = player.transform.position;
        // Reads PlayerMove's non-public instance field "ground" by reflection. If that field is
        // renamed, GetField gives null and the status throws.
        bool grounded = (bool)typeof(PlayerMove).GetField("ground", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player);
        HUDScript hud = One<HUDScript>();
        // The weapon name is reported only while its text is not fully transparent; a faded popup
        // shows as empty.
        TMPro.TextMeshProUGUI weapon = One<weaponNamePopUp>().textMesh;
        // One letter per heart in the spawner's order, H when its sprite is the healthy one: three
        // hearts with the last lost read "HH-".
        string hearts = string.Concat(One<heartSpawner>().Hearts.Select(h => h.GetComponent<Heart>()).Select(h => h.SprRnd.sprite == h.healthy ? "H" : "-"));
        PlayerMoveOld old = One<PlayerMoveOld>();
        Vector3 oldAt = old.transform.position;
        Animator oldAnim = old.GetComponent<Animator>();
        // Copies made by Instantiate carry "(Clone)" after the template's name, so particles
        // counts live copies of the "particle" template.
        return $"x={at.x:F2} y={at.y:F2} clip={player.GetComponent<Animator>().clip} facing={(look.flipX ? "left" : "right")} grounded={grounded} dim={look.color.Equals(player.dim)}"
            + $" hearts={hearts} lives={hud.lifeCounter.text} head={One<playerDamage>().livesHead.GetComponent<Image>().sprite.name} coins={hud.coinCounter.text} brains={hud.brainCounter.text} hud={hud.gameObject.activeSelf}"
            + $" weapon={(weapon.color.a > 0 ? weapon.text : "")} paused={Pause.isPaused} menu={Open("pause", "options", "shop")} bubble={GameObject.Find("bubble") != null}"
            + $" enemies=[{List<enemyHealth>(e => e.damageIndicator.text)}] checkpoint={player.activeCheckpoint.name} flags=[{List<checkPoint>(c => c.SprRnd.sprite == c.Flag ? c.gameObject.name : null)}]"
            + $" coinsLeft={Object.FindObjectsOfType<coin>().Length} pieces=[{List<BPCollection>(p => p.SprRnd.sprite.name)}] attacks={Object.FindObjectsOfType<weaponInitiator>().Length}"
            + $" particles={Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == "particle(Clone)")}"
            + $" old=({oldAt.x:F2},{oldAt.y:F2}) running={oldAnim.GetBool("running")} jumping={oldAnim.GetBool("jumping")}";
    }
}
