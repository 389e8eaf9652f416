/*
 * The example: the host that starts the game. It loads Menu, then reads commands on standard
 * input, one a line, until the input ends: wait SECONDS, fire, click NAME, walk X Z, show.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Register has to run before LoadLevel(0), which only queues build index 0 (Menu); the
        // Frame after it builds and awakes that level at its end, so Menu's components start on
        // the first frame that a wait runs.
        Scenes.Register();
        Application.LoadLevel(0);
        Application.Frame(Scenes.Step);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so repeated spaces give no empty words, and a blank or
            // all-space line gives zero words and is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            switch (words[0])
            {
                case "wait":
                    // The invariant culture makes 0.5 parse with a dot under any locale; a missing
                    // argument makes words[1] throw and text that is not a number makes
                    // float.Parse throw, and either ends Main.
                    Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "fire":
                    // Press only marks the button; GetButtonDown sees it during the next frame
                    // that runs, so a fire takes effect at the next wait.
                    Input.Press("Fire1");
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "walk":
                    Walk(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("commands: wait SECONDS, fire, click NAME, walk X Z, show");
                    break;
            }
        }
    }

    /// <summary>
    /// Runs frames for that much game time.
    /// </summary>
    public static void Wait(float seconds)
    {
        // The frame count is seconds over Step, rounded to the nearest whole: wait 1 runs 50
        // frames of 0.02 s, and a wait under 0.01 s or a negative one runs none.
        for (int frame = (int)Math.Round(seconds / Scenes.Step); frame > 0; frame--)
        {
            Application.Frame(Scenes.Step);
        }
    }

    /// <summary>
    /// Clicks a button object, as the UI would: its LoadLevelButton loads the level.
    /// </summary>
    public static void Click(string name)
    {
        // Find looks only in the loaded scene, so a name that is not there, or an object without a
        // LoadLevelButton, prints the notice instead of clicking.
        GameObject button = GameObject.Find(name);
        if (button == null || button.GetComponent<LoadLevelButton>() == null)
        {
            Console.WriteLine("no button " + name);
            return;
        }
        button.GetComponent<LoadLevelButton>().LoadLevel();
    }

    /// <summary>
    /// Puts the player there: its own walking is not in the scripts.
    /// </summary>
    public static void Walk(float x, float z)
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            Console.WriteLine("no player in " + Application.loadedLevelName);
            return;
        }
        // Only x and z change and the player keeps its height, 1.5 in Main; the move happens at
        // once, with no frame run.
        player.transform.position = new Vector3(x, player.transform.position.y, z);
    }

    /// <summary>
    /// Prints one line for the level and cursor, then lines for buttons, texts, images, guests,
    /// eventables, look-ats and rotators, then the particle counts and the sound tallies.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("level " + Application.loadedLevelName + ", cursor " + Cursor.lockState + (Cursor.visible ? ", shown" : ", hidden"));
        foreach (LoadLevelButton button in UnityEngine.Object.FindObjectsOfType<LoadLevelButton>())
        {
            Console.WriteLine("button " + button.name + " loads " + button.Level);
        }
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine("text " + text.name + ": " + text.text);
        }
        foreach (Image image in UnityEngine.Object.FindObjectsOfType<Image>())
        {
            // Images under a Bot are guest bubbles, which are reported on each guest's own line,
            // so they are left out here.
            if (image.GetComponentInParent<Bot>() == null)
            {
                Console.WriteLine("image " + image.name + ": " + (image.sprite == null ? "none" : image.sprite.name));
            }
        }
        foreach (Bot bot in UnityEngine.Object.FindObjectsOfType<Bot>())
        {
            // This relies on the layout MakeGuest gives each guest: an Emote whose Bubble carries
            // an Animator and an Image, and a RecieveHit.
            Bubble bubble = bot.GetComponent<Emote>().Bubble;
            List<string> triggers = bubble.GetComponent<Animator>().triggers;
            Sprite sprite = bubble.GetComponent<Image>().sprite;
            // The bubble counts as shown only when the last trigger set on its Animator is Show,
            // and then its sprite's name is printed; otherwise, including when no trigger has been
            // set yet, it prints hidden.
            Console.WriteLine(string.Format("guest {0} at {1} {2} need {3} (hunger {4:F0}, thirst {5:F0}, activity {6:F0}) {7} HP {8} texture {9} bubble {10}",
                bot.Id, bot.transform.position, bot.Behavior == null ? "none" : bot.Behavior.GetType().Name, bot.Needs,
                bot.m_need_manager.Hunger, bot.m_need_manager.Thirst, bot.m_need_manager.Activity, bot.StateMachine.State,
                bot.GetComponent<RecieveHit>().HP, bot.m_texture == null ? "none" : bot.m_texture.name,
                triggers.Count > 0 && triggers[triggers.Count - 1] == "Show" ? sprite.name : "hidden"));
        }
        foreach (Eventable eventable in UnityEngine.Object.FindObjectsOfType<Eventable>())
        {
            Console.WriteLine("eventable " + eventable.name + " " + eventable.EventType + " " + eventable.StateMachine.State);
        }
        foreach (LookAt lookAt in UnityEngine.Object.FindObjectsOfType<LookAt>())
        {
            Console.WriteLine("look-at " + lookAt.name + " rotation " + lookAt.transform.localRotation);
        }
        foreach (Rotator rotator in UnityEngine.Object.FindObjectsOfType<Rotator>())
        {
            Console.WriteLine("rotator " + rotator.name + " rotation " + rotator.transform.localRotation);
        }
        // Each guest has its own BloodSplat emitter, so these are summed into one total, while
        // every other emitter gets its own line.
        int blood = 0;
        foreach (ParticleEmitter emitter in UnityEngine.Object.FindObjectsOfType<ParticleEmitter>())
        {
            if (emitter.name == "BloodSplat")
            {
                blood += emitter.emitted;
            }
            else
            {
                Console.WriteLine("particles " + emitter.name + " " + emitter.emitted + " emitted, colours " + string.Join(" ", emitter.GetComponent<ParticleAnimator>().colorAnimation));
            }
        }
        Console.WriteLine("particles blood " + blood + " emitted");
        List<string> sounds = new List<string>();
        // m_posted lives on the single static Instance, so these counts run from program start and
        // carry across level loads.
        foreach (KeyValuePair<string, int> posted in Fabric.EventManager.Instance.m_posted)
        {
            sounds.Add(posted.Key + " " + posted.Value);
        }
        Console.WriteLine("sounds " + string.Join(", ", sounds));
    }
}
