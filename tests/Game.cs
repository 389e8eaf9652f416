/*
 * Plays the example's levels for the tests, one at a time: the engine stand-in is one scene.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>
    /// Loads the level and runs the frame that starts it, with a fixed seed and no sounds posted.
    /// </summary>
    public static void Load(string level)
    {
        Scenes.Register();
        Application.LoadLevel(level);
        Application.Frame(Scenes.Step);
        UnityEngine.Random.seed = 7;
        Fabric.EventManager.Instance.m_posted.Clear();
        Application.Frame(Scenes.Step);
    }

    public static bool WaitUntil(Func<bool> done, float seconds)
    {
        for (float time = 0; time < seconds && !done(); time += Scenes.Step)
        {
            Application.Frame(Scenes.Step);
        }
        return done();
    }

    public static int Posted(string eventName)
    {
        int count;
        Fabric.EventManager.Instance.m_posted.TryGetValue(eventName, out count);
        return count;
    }

    public static Bot[] Guests()
    {
        return UnityEngine.Object.FindObjectsOfType<Bot>();
    }

    /// <summary>
    /// Keeps the first guests, 10 units apart, out of each other's sight, and removes the others.
    /// </summary>
    public static Bot[] Guests(int count)
    {
        Bot[] guests = Guests();
        for (int i = count; i < guests.Length; i++)
        {
            UnityEngine.Object.Destroy(guests[i].gameObject);
        }
        Array.Resize(ref guests, count);
        for (int i = 0; i < count; i++)
        {
            guests[i].transform.position = guests[i].m_agent.destination = new Vector3(-15 + 10 * i, 1.5f, 0);
        }
        Application.Frame(Scenes.Step);
        return guests;
    }

    public static Eventable Eventable(string name)
    {
        return GameObject.Find(name).GetComponent<Eventable>();
    }

    /// <summary>
    /// Walks the player to the guest and presses Fire1 for one frame.
    /// </summary>
    public static void Swing(Bot guest)
    {
        Program.Walk(guest.transform.position.x, guest.transform.position.z);
        Input.Press("Fire1");
        Application.Frame(Scenes.Step);
    }

    /// <summary>
    /// Swings at the guest twice, the second time once the cooldown is over.
    /// </summary>
    public static void Kill(Bot guest)
    {
        Swing(guest);
        Program.Wait(0.5f);
        Swing(guest);
    }
}
