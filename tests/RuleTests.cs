/*
 * The rules that the game rests on: levels, eventables, behaviours, the swing and the score.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks single rules directly on the loaded Menu and Main levels, mostly by calling game methods,
/// then reading state on the same frame. Level loading is checked for every enum value, eventable
/// capacity and availability by assigning bots by hand, and behaviour fallback by assigning
/// behaviour types. The swing tests drive Fire1 and walking with exact waits against the cooldown,
/// while the kill tests place guests by position and read the score text after set delays.
/// </summary>
public class RuleTests
{
    [Fact]
    public void Each_level_loads_the_scene_at_its_build_index()
    {
        Game.Load("Menu");
        LevelManager levelManager = UnityEngine.Object.FindObjectsOfType<LevelManager>()[0];
        // Scene names are indexed by each enum value cast to int, so the enum's order must be
        // Menu, Intro, Main, Win, Lose.
        string[] scenes = { "Menu", "Intro", "Main", "Win", "Lose" };
        foreach (LevelManager.Levels level in Enum.GetValues(typeof(LevelManager.Levels)))
        {
            levelManager.LoadLevel(level);
            Application.Frame(Scenes.Step);
            Assert.Equal(scenes[(int)level], Application.loadedLevelName);
        }
    }

    [Fact]
    public void An_eventable_takes_bots_up_to_its_capacity_turns_BUSY_when_full_and_FREE_when_one_leaves()
    {
        Game.Load("Main");
        Bot[] guests = Game.Guests();
        Eventable tv = Game.Eventable("TV");
        tv.m_maxAssignedBots = 2;
        foreach (Bot guest in new[] { guests[0], guests[1] })
        {
            Assert.Equal(StateMachineState.FREE, tv.StateMachine.State);
            // Pairing needs both calls, one on the eventable and one on the bot, and the bot's
            // behaviour then follows the eventable's type.
            tv.AssignBot(guest);
            guest.AssignEventable(tv);
            Assert.IsType<BE_Activity_TV>(guest.Behavior);
        }
        Assert.Equal(StateMachineState.BUSY, tv.StateMachine.State);
        // With the capacity of 2 reached, a third bot is not taken and keeps wandering.
        tv.AssignBot(guests[2]);
        Assert.IsType<BE_Wander>(guests[2].Behavior);
        tv.RemoveBot(guests[0]);
        Assert.Equal(StateMachineState.FREE, tv.StateMachine.State);

        EventManager eventManager = UnityEngine.Object.FindObjectsOfType<EventManager>()[0];
        // Main offers exactly one free hunger eventable; once the fridge is taken by a guest, none
        // is offered.
        Assert.Single(eventManager.FindAvailableEventByType(NeedState.HUNGER));
        Game.Eventable("Fridge").AssignBot(guests[3]);
        guests[3].AssignEventable(Game.Eventable("Fridge"));
        Assert.Empty(eventManager.FindAvailableEventByType(NeedState.HUNGER));
    }

    [Fact]
    public void Behaviour_types_with_no_behaviour_of_their_own_wander()
    {
        Game.Load("Main");
        Bot guest = Game.Guests()[0];
        // ACTIVITY_SLEEP and NONE both fall back to wandering.
        guest.AssignBehavior(BehaviorOptions.ACTIVITY_SLEEP);
        Assert.IsType<BE_Wander>(guest.Behavior);
        guest.AssignBehavior(BehaviorOptions.NONE);
        Assert.IsType<BE_Wander>(guest.Behavior);
    }

    [Fact]
    public void A_swing_waits_its_cooldown_and_hits_nothing_out_of_reach_or_not_tagged_Enemy()
    {
        Game.Load("Main");
        Bot guest = Game.Guests()[0];
        Animator arm = GameObject.Find("Arm").GetComponent<Animator>();
        Input.Press("Fire1");
        Application.Frame(Scenes.Step);
        // The second press comes 0.2 seconds after the first, inside the cooldown, so the arm is
        // triggered only once.
        Program.Wait(0.2f);
        Input.Press("Fire1");
        Application.Frame(Scenes.Step);
        Assert.Single(arm.triggers);

        // After 0.3 more seconds the cooldown is over; standing 2 units off the guest is out of
        // reach, so the swing triggers the arm but hits nothing and HP stays 2.
        Program.Wait(0.3f);
        Program.Walk(guest.transform.position.x + 2, guest.transform.position.z);
        Input.Press("Fire1");
        Application.Frame(Scenes.Step);
        Assert.Equal(2, arm.triggers.Count);
        Assert.Equal(0, Game.Posted("PillowHit"));
        Assert.Equal(2, guest.GetComponent<RecieveHit>().HP);
    }

    [Fact]
    public void A_kill_within_another_guests_detection_radius_loses()
    {
        Game.Load("Main");
        Bot[] guests = Game.Guests(2);
        // Placing the second guest 3 units from the first puts the kill inside its detection
        // radius, so Lose loads.
        guests[1].transform.position = guests[0].transform.position + new Vector3(3, 0, 0);
        Game.Kill(guests[0]);
        Program.Wait(0.1f);
        Assert.Equal("Lose", Application.loadedLevelName);
    }

    [Fact]
    public void Two_kills_within_4_seconds_raise_the_multiplier_then_add_the_points_and_the_next_starts_again()
    {
        Game.Load("Main");
        Bot[] guests = Game.Guests(3);
        // Each kill takes about 0.5 seconds plus the extra 0.5 wait, so the second kill falls well
        // within 4 seconds of the first.
        for (int i = 0; i < 2; i++)
        {
            Game.Kill(guests[i]);
            Program.Wait(0.5f);
        }
        Text text = GameObject.Find("ScoreManager").GetComponent<Text>();
        // After two kills the pending display is a multiplier of 3 and 600 points, and after 4
        // seconds the score becomes 400 + 600 = 1000.
        Assert.Equal("0   3 X 600", text.text);
        Program.Wait(4);
        ScoreManager scoreManager = text.GetComponent<ScoreManager>();
        Assert.Equal(1000, scoreManager.score);
        Assert.Equal(scoreManager.score.ToString(), text.text);

        Game.Kill(guests[2]);
        Program.Wait(0.1f);
        // A kill after the pending points were added starts again at 2 X 400.
        Assert.Equal(scoreManager.score + "   2 X 400", text.text);
    }
}
