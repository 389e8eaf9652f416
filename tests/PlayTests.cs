/*
 * What the game does, played through the levels that the example builds: one test for each part.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the built levels frame by frame through the Game helpers, with simulated time, input and
/// walking. Most tests load Main, pick guests, wait on a condition for a bounded number of seconds,
/// then check state on bots, eventables, animators, UI components and the count of sound events
/// posted. Waits and frame steps happen in order, so each assertion sees the state after exactly
/// the simulated time before it. The multi-second limits on WaitUntil are upper bounds, not
/// expected durations.
/// </summary>
public class PlayTests
{
    [Fact]
    public void A_menu_button_loads_its_level_by_build_index()
    {
        Game.Load("Menu");
        Program.Click("Play");
        Application.Frame(Scenes.Step);
        Assert.Equal("Intro", Application.loadedLevelName);
    }

    [Fact]
    public void The_intro_shows_each_slide_for_its_seconds_then_loads_Main_and_Fire1_skips_it()
    {
        Game.Load("Intro");
        Cinematic cinematic = UnityEngine.Object.FindObjectsOfType<Cinematic>()[0];
        for (int slide = 0; slide < cinematic.image.Length; slide++)
        {
            Assert.Same(cinematic.image[slide], cinematic.GetComponent<Image>().sprite);
            Assert.Equal(cinematic.longText[slide], cinematic.textBox.text);
            // Waiting one step short of the slide's time keeps Intro loaded; the next step must
            // then advance, so each slide lasts its time to within one frame.
            Program.Wait(cinematic.time[slide] - Scenes.Step);
            Assert.Equal("Intro", Application.loadedLevelName);
            Program.Wait(Scenes.Step);
        }
        Assert.Equal("Main", Application.loadedLevelName);

        Game.Load("Intro");
        // A single frame with Fire1 pressed is enough to leave the intro, before any slide time
        // has passed.
        Input.Press("Fire1");
        Application.Frame(Scenes.Step);
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void Menus_free_and_show_the_cursor_and_the_game_locks_and_hides_it()
    {
        Game.Load("Main");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Game.Load("Lose");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void Main_starts_with_13_guests_at_spawn_points_each_with_a_texture()
    {
        Game.Load("Main");
        Bot[] guests = Game.Guests();
        // Ids must run 0 to 12 in the order FindObjectsOfType returns the bots.
        Assert.Equal(Enumerable.Range(0, 13), guests.Select(guest => guest.Id));
        Transform spawnPoints = GameObject.Find("SpawnPoints").transform;
        foreach (Bot guest in guests)
        {
            // Only x and z are compared, so a guest's height may differ from its spawn point.
            Assert.Contains(spawnPoints.Cast<Transform>(), point => point.position.x == guest.transform.position.x && point.position.z == guest.transform.position.z);
            Assert.Same(guest.m_texture, guest.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture);
            Assert.NotNull(guest.m_texture);
        }
        // At least two distinct textures and two distinct positions show that guests are not all
        // given the same ones.
        Assert.True(guests.Select(guest => guest.m_texture.name).Distinct().Count() > 1);
        Assert.True(guests.Select(guest => guest.transform.position).Distinct().Count() > 1);
    }

    [Fact]
    public void Needs_decay_each_second_until_one_is_set_and_walking_guests_animate_and_step()
    {
        Game.Load("Main");
        Bot guest = Game.Guests()[0];
        float hunger = guest.m_need_manager.Hunger;
        Program.Wait(1);
        Assert.True(guest.m_need_manager.Hunger < hunger);
        // Waits up to 90 simulated seconds for decay to bring some need down to the 20 threshold.
        Assert.True(Game.WaitUntil(() => guest.Needs != NeedState.NONE, 90));
        NeedManager needs = guest.m_need_manager;
        Assert.True(Math.Min(needs.Hunger, Math.Min(needs.Thirst, needs.Activity)) <= 20);

        Assert.True(Game.WaitUntil(() => guest.m_agent.velocity != Vector3.zero, 10));
        int steps = Game.Posted("Step");
        Application.Frame(Scenes.Step);
        // The animator's Velocity float must match the agent's speed to 2 decimals after one
        // moving frame.
        Assert.Equal(guest.m_agent.speed, guest.m_anim.GetFloat("Velocity"), 2);
        Assert.True(Game.Posted("Step") > steps);
    }

    [Fact]
    public void A_guest_with_a_need_is_paired_with_a_free_eventable_of_its_type()
    {
        Game.Load("Main");
        Eventable fridge = Game.Eventable("Fridge");
        // The fridge turns BUSY once a hungry guest is paired with it; Single then requires
        // exactly one guest holding it.
        Assert.True(Game.WaitUntil(() => fridge.StateMachine.State == StateMachineState.BUSY, 90));
        Bot guest = Game.Guests().Single(bot => bot.m_assigned_eventable == fridge);
        Assert.Equal(NeedState.HUNGER, guest.Needs);
        Assert.Equal(StateMachineState.BUSY, guest.StateMachine.State);
        Assert.IsType<BE_Hunger_Fridge>(guest.Behavior);

        Assert.True(Game.WaitUntil(() => fridge.StateMachine.State == StateMachineState.FREE, 60));
        Assert.Null(guest.m_assigned_eventable);
        Assert.Equal(StateMachineState.FREE, guest.StateMachine.State);
    }

    [Fact]
    public void A_paired_guest_shows_its_bubble_walks_to_the_waypoint_refills_and_wanders_again()
    {
        Game.Load("Main");
        Eventable fridge = Game.Eventable("Fridge");
        Game.WaitUntil(() => fridge.StateMachine.State == StateMachineState.BUSY, 90);
        Bot guest = Game.Guests().Single(bot => bot.m_assigned_eventable == fridge);
        Bubble bubble = guest.GetComponent<Emote>().Bubble;
        // The bubble checks are made 0.4 seconds after pairing, so the sprite and the Show trigger
        // need not appear on the same frame.
        Program.Wait(0.4f);
        Assert.Same(bubble.HungerSprite, bubble.GetComponent<Image>().sprite);
        Assert.Equal("Show", bubble.GetComponent<Animator>().triggers.Last());

        float hunger = guest.m_need_manager.Hunger;
        // Hunger first rises only once the guest is within 1.5 units of the fridge's waypoint, and
        // Eat is posted once.
        Assert.True(Game.WaitUntil(() => guest.m_need_manager.Hunger > hunger, 60));
        Assert.True(Vector3.Distance(guest.transform.position, fridge.m_waypoint.transform.position) <= 1.5f);
        Assert.Equal(1, Game.Posted("Eat"));
        Program.Wait(1);
        // One second later hunger is 20 above its value before filling began, to 3 decimals.
        Assert.Equal(hunger + 20, guest.m_need_manager.Hunger, 3);

        Assert.True(Game.WaitUntil(() => guest.Behavior is BE_Wander, 10));
        // Filling runs until hunger reaches 100, then the guest wanders, the bubble hides and the
        // fridge is free again.
        Assert.Equal(100, guest.m_need_manager.Hunger);
        Assert.Equal("Hide", bubble.GetComponent<Animator>().triggers.Last());
        Assert.Equal(NeedState.NONE, guest.Needs);
        Assert.Equal(StateMachineState.FREE, fridge.StateMachine.State);
    }

    [Fact]
    public void A_guest_with_no_need_wanders_to_points_of_the_floor_pausing_near_each()
    {
        Game.Load("Main");
        Bot guest = Game.Guests()[0];
        // With all three rates at 0 no need can arise, so the guest only wanders.
        guest.m_need_manager = new NeedManager(guest, 0, 0, 0);
        Assert.True(Game.WaitUntil(() => guest.m_agent.velocity != Vector3.zero, 4));
        Vector3 point = guest.m_agent.destination;
        // Wander targets lie within 20 units of the origin on x and z.
        Assert.InRange(point.x, -20, 20);
        Assert.InRange(point.z, -20, 20);
        // Arrival is taken as coming within 5 units of the target.
        Assert.True(Game.WaitUntil(() => Vector3.Distance(guest.transform.position, point) <= 5, 20));
        Program.Wait(0.4f);
        Assert.Equal(point, guest.m_agent.destination);
        // After the 0.4 second pause the target is unchanged, and a new one must be chosen within
        // the following 3.2 seconds.
        Assert.True(Game.WaitUntil(() => guest.m_agent.destination != point, 3.2f));
        Assert.IsType<BE_Wander>(guest.Behavior);
    }

    [Fact]
    public void Fire1_swings_the_arm_and_the_pillow_hits_the_guest_within_reach()
    {
        Game.Load("Main");
        Bot guest = Game.Guests()[0];
        // Walking onto the guest puts it within reach, so one swing posts MissHit and PillowHit
        // once each and takes HP from 2 to 1.
        Game.Swing(guest);
        Assert.Equal(new[] { "Hit" }, GameObject.Find("Arm").GetComponent<Animator>().triggers);
        Assert.Equal(1, Game.Posted("MissHit"));
        Assert.Equal(1, Game.Posted("PillowHit"));
        Assert.Equal(1, guest.GetComponent<RecieveHit>().HP);
    }

    [Fact]
    public void A_first_hit_frees_the_eventable_and_sends_the_guest_into_panic_until_it_leaves()
    {
        Game.Load("Main");
        // Keeping a single guest leaves no other guest nearby when it is hit.
        Bot guest = Game.Guests(1)[0];
        Game.WaitUntil(() => guest.m_assigned_eventable != null, 90);
        Eventable eventable = guest.m_assigned_eventable;
        Game.Swing(guest);
        // The hit releases the guest's eventable at once and clears the pairing on the guest.
        Assert.Equal(StateMachineState.FREE, eventable.StateMachine.State);
        Assert.Null(guest.m_assigned_eventable);
        Assert.Equal(1, Game.Posted("EnnemyHit"));
        Assert.Equal(1, guest.GetComponent<RecieveHit>().BloodSplat.GetComponent<ParticleEmitter>().emitted);
        Assert.Equal(1, GameObject.Find("Particles").GetComponent<ParticleEmitter>().emitted);
        Assert.IsType<BE_Panic>(guest.Behavior);
        // Panic raises the agent's speed to 5, and the guest then moves at that speed to 3
        // decimals.
        Assert.Equal(5f, guest.m_agent.speed);
        Assert.Equal(NeedState.NONE, guest.Needs);
        Assert.Equal(100, guest.m_need_manager.Activity);
        Program.Wait(0.4f);
        Bubble bubble = guest.GetComponent<Emote>().Bubble;
        Assert.Same(bubble.PanicSprite, bubble.GetComponent<Image>().sprite);
        Assert.True(Game.WaitUntil(() => guest.m_agent.velocity != Vector3.zero, 1));
        Assert.Equal(5f, guest.m_agent.velocity.magnitude, 3);

        // Panic can last up to 120 seconds; afterwards speed is back to 1.15 and HP is back to 2.
        Assert.True(Game.WaitUntil(() => !(guest.Behavior is BE_Panic), 120));
        Assert.Equal(1.15f, guest.m_agent.speed);
        Assert.Equal(2, guest.GetComponent<RecieveHit>().HP);
    }

    [Fact]
    public void The_second_hit_kills_scores_leaves_a_corpse_and_the_last_kill_wins()
    {
        Game.Load("Main");
        // Two guests placed 10 units apart, so the kill is not seen by the other.
        Bot[] guests = Game.Guests(2);
        Game.Kill(guests[0]);
        Assert.Equal(1, Game.Posted("EnnemyHit"));
        Assert.Equal(0, guests[0].GetComponent<RecieveHit>().HP);
        Vector3 place = guests[0].transform.position;
        Program.Wait(0.1f);
        Assert.Equal("Main", Application.loadedLevelName);
        Text score = GameObject.Find("ScoreManager").GetComponent<Text>();
        // Right after the kill the text shows a score of 0 followed by a pending multiplier of 2
        // and 400 points.
        Assert.Equal("0   2 X 400", score.text);
        Assert.Equal(place, GameObject.Find("Body(Clone)").transform.position);
        Assert.Single(Game.Guests());
        // Pending points stay on display through about 3.9 seconds after the kill and are added
        // once about 4.1 seconds have passed.
        Program.Wait(3.8f);
        Assert.Equal("0   2 X 400", score.text);
        Program.Wait(0.2f);
        Assert.Equal("400", score.text);

        // Killing the last remaining guest loads Win.
        Game.Kill(guests[1]);
        Program.Wait(0.1f);
        Assert.Equal("Win", Application.loadedLevelName);
    }

    [Fact]
    public void Bubbles_and_LookAt_objects_face_the_player_the_fan_swings_and_feathers_get_colours()
    {
        Game.Load("Main");
        Transform portrait = UnityEngine.Object.FindObjectsOfType<LookAt>()[0].transform;
        Transform bubble = Game.Guests()[0].GetComponent<Emote>().Bubble.transform;
        // Standing 10 units on the portrait's negative z side turns it to 180 degrees about y;
        // standing 5 units on a bubble's positive x side turns it to 90.
        Program.Walk(portrait.position.x, portrait.position.z - 10);
        Application.Frame(Scenes.Step);
        Assert.Equal(new Vector3(0, 180, 0), portrait.localRotation.eulerAngles);
        Program.Walk(bubble.position.x + 5, bubble.position.z);
        Application.Frame(Scenes.Step);
        Assert.Equal(new Vector3(0, 90, 0), bubble.localRotation.eulerAngles);

        Transform fan = UnityEngine.Object.FindObjectsOfType<Rotator>()[0].transform;
        float angle = fan.localRotation.eulerAngles.z;
        Application.Frame(Scenes.Step);
        Assert.NotEqual(angle, fan.localRotation.eulerAngles.z);
        // The fan's z angle changes in a single frame and stays within 30 degrees either way.
        Assert.InRange(fan.localRotation.eulerAngles.z, -30, 30);

        Color[] colours = GameObject.Find("Particles").GetComponent<ParticleAnimator>().colorAnimation;
        // At least one colour of the particle animation must differ from white.
        Assert.Contains(colours, colour => colour.r != 1 || colour.g != 1 || colour.b != 1);
    }
}
