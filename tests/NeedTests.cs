/*
 * The rules of NeedManager that the guests' needs rest on.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Checks NeedManager on its own, using a bare guest built as a prefab, and then in the loaded Main
/// level. The assertions treat the three constructor numbers as the amount hunger, thirst and
/// activity each lose per tick from a full 100. After a tick, a need at or below 20 is set on the
/// bot, with activity chosen over thirst over hunger. Decay clamps at 0, filling clamps at 100, and
/// decay pauses while a need is set.
/// </summary>
public class NeedTests
{
    static Bot Guest()
    {
        GameObject guest = new GameObject("Guest");
        guest.MakePrefab();
        return guest.AddComponent<Bot>();
    }

    [Fact]
    public void A_need_at_or_below_20_is_set_and_activity_wins_over_thirst_over_hunger()
    {
        Bot bot = Guest();
        // One tick takes 100 to 21, 21 and 20.5, all above 20, so no need is set; 80 would leave
        // exactly 20, which does set one.
        new NeedManager(bot, 79, 79, 79.5f).TickDecayNeeds();
        Assert.Equal(NeedState.NONE, bot.Needs);
        new NeedManager(bot, 80, 0, 0).TickDecayNeeds();
        Assert.Equal(NeedState.HUNGER, bot.Needs);
        new NeedManager(bot, 80, 80, 0).TickDecayNeeds();
        Assert.Equal(NeedState.THIRST, bot.Needs);
        new NeedManager(bot, 80, 80, 80).TickDecayNeeds();
        Assert.Equal(NeedState.ACTIVITY, bot.Needs);
    }

    [Fact]
    public void Decay_stops_at_0_and_filling_stops_at_100()
    {
        NeedManager needs = new NeedManager(Guest(), 150, 150, 150);
        needs.TickDecayNeeds();
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { needs.Hunger, needs.Thirst, needs.Activity });
        // Two fills of 70 from 0 reach 140 per need, so the assertion shows the clamp at 100.
        needs.m_fill_rate = 70;
        foreach (NeedState need in new[] { NeedState.HUNGER, NeedState.THIRST, NeedState.ACTIVITY, NeedState.HUNGER, NeedState.THIRST, NeedState.ACTIVITY })
        {
            needs.TickFillNeeds(need);
        }
        Assert.Equal(new[] { 100f, 100f, 100f }, new[] { needs.Hunger, needs.Thirst, needs.Activity });
    }

    [Fact]
    public void Decay_pauses_while_a_need_is_set()
    {
        Game.Load("Main");
        Bot guest = Game.Guests()[0];
        guest.Needs = NeedState.HUNGER;
        float hunger = guest.m_need_manager.Hunger;
        Program.Wait(2);
        Assert.Equal(hunger, guest.m_need_manager.Hunger);
        guest.Needs = NeedState.NONE;
        Program.Wait(1);
        Assert.True(guest.m_need_manager.Hunger < hunger);
    }
}
