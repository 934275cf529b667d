/*
 * Builds a small scene of sound, level select, game and webcam objects and drives it from the
 * console. BuildScene creates each object inactive, attaches and wires its components, and only
 * then activates it, so Awake runs with the fields already set. The static fields keep those
 * components for the command handlers. Main runs one frame so Start runs. Then, for each input
 * line, it dispatches one command through Run, advances one more 0.1 s frame and prints a one-line
 * summary from State.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    //###########
    //## Scene ##
    //###########
    public static SoundPlayer       sound;
    public static SelectLevel       select;
    public static WebCamHandler     webCam;

    public static void BuildScene()
    {
        GameObject player           = Inactive("SoundPlayer");
        sound                       = player.AddComponent<SoundPlayer>();
        sound.oneShotSoundsSource   = player.AddComponent<AudioSource>();
        sound.loopSoundSource       = player.AddComponent<AudioSource>();
        sound.sources               = new[] { sound.oneShotSoundsSource, sound.loopSoundSource };
        player.SetActive(true);

        GameObject game             = Inactive("Game");
        game.AddComponent<GameScript>().levels = Hidden("Level");
        game.SetActive(true);

        GameObject selectContainer  = Inactive("Select");
        select                      = selectContainer.AddComponent<SelectLevel>();
        select.selectContainer      = selectContainer;
        select.gameContainer        = game;
        select.items                = Hidden("Item");
        selectContainer.SetActive(true);

        GameObject cam              = Inactive("WebCam");
        cam.AddComponent<UITexture>();
        webCam                      = cam.AddComponent<WebCamHandler>();
        cam.SetActive(true);
    }

    static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Builds three inactive objects named after the given word; for "Item" that is "Item 1", "Item
    /// 2" and "Item 3".
    /// </summary>
    static GameObject[] Hidden(string name)
    {
        return Enumerable.Range(1, 3).Select(i => Inactive(name + " " + i)).ToArray();
    }

    //##########
    //## Host ##
    //##########
    public static void Main()
    {
        // The handler only prints the address, so the url command shows what FireOpenUrl hands on.
        WP8Statics.OpenUrlHandle += (url, args) => Console.WriteLine("Windows Phone opens " + url);
        BuildScene();
        Player.Frame(0.1f);
        Console.WriteLine(State());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Player.Frame(0.1f);
            Console.WriteLine(State());
        }
    }

    static void Run(string[] word)
    {
        // A missing argument becomes an empty string, which stop and loop pass on as the postfix,
        // with loop's delay defaulting to 0. An empty line gives a null first word and falls
        // through to the help text.
        string arg = word.Length > 1 ? word[1] : "";
        switch (word.FirstOrDefault())
        {
            case "left":    select.SwitchLeft(); break;
            case "right":   select.SwitchRight(); break;
            case "load":    select.Load(); break;
            case "close":   select.Close(); break;
            case "play":    sound.PlaySound(Clip(arg)); break;
            case "loop":    sound.PlayLoopSound(Clip(arg), word.Length > 2 ? float.Parse(word[2]) : 0, word.Length > 3 ? word[3] : ""); break;
            case "stop":    sound.StopLoopSound(arg); break;
            case "mute":    sound.MuteSounds(arg == "on"); break;
            case "pitch":   sound.SetLoopPitch(float.Parse(arg)); break;
            case "volume":  sound.SetLoopVolume(float.Parse(arg)); break;
            case "cam":     if (arg == "on") webCam.StartWebCam(); else webCam.StopWebCam(); break;
            case "url":     WP8Statics.FireOpenUrl(arg); break;
            // Counts 0.1 s frames. For wait 0.5, rounding gives 5, the loop runs 4 frames and Main
            // adds its usual frame after Run, so 5 frames pass in all. For wait 0.1 or less, only
            // Main's frame passes.
            case "wait":    for (int i = (int)Math.Round(float.Parse(arg) * 10); i > 1; i--) Player.Frame(0.1f); break;
            default:        Console.WriteLine("commands: left, right, load, close, play NAME, loop NAME [DELAY [POSTFIX]], stop [POSTFIX], mute on|off, pitch V, volume V, cam on|off, url ADDRESS, wait SECONDS"); break;
        }
    }

    public static AudioClip Clip(string name)
    {
        // Loads every clip under Sounds on each call and gives null when no clip has the name, so
        // play and loop then receive null.
        return (AudioClip)Resources.LoadAll("Sounds").FirstOrDefault(clip => clip.name == name);
    }

    static string State()
    {
        // Lists each audio source on an active object. It shows the clip name if one is set, else
        // "one shot" while a PlayOneShot is sounding, else "none", followed by muted, volume and
        // pitch.
        string sources = string.Join(", ", GameObject.FindObjectsOfType<AudioSource>().Select(s =>
            s.gameObject.name + " " + (s.clip ? s.clip.name : s.isPlaying ? "one shot" : "none") + (s.mute ? " muted" : "") + " volume " + s.volume + " pitch " + s.pitch));
        // The as cast gives null when the widget holds no WebCamTexture, for instance after
        // authorization was refused, and the report then says off.
        WebCamTexture camera = webCam.GetComponent<UITexture>().mainTexture as WebCamTexture;
        return (select.selectContainer.activeSelf ? "select" : "game") + " | item " + Shown(select.items) + " | level " + Shown(GameScript.Instance.levels)
            + " | " + sources + " | camera " + (camera && camera.isPlaying ? "on" : "off");
    }

    static string Shown(GameObject[] objects)
    {
        GameObject shown = objects.FirstOrDefault(go => go.activeSelf);
        return shown ? shown.name : "none";
    }
}
