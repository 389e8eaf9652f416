/*
 * The rules of NeedManager that the guests' needs rest on.
 */
using UnityEngine;
using Xunit;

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
        new NeedManager(bot, 79, 79, 79.5f).TickDecayNeeds();
        Assert.Equal(NeedState.NONE, bot.Needs);
        new NeedManager(bot, 80, 0, 0).TickDecayNeeds();
        Assert.Equal(NeedState.HUNGER, bot.Needs);
        new NeedManager(bot, 80, 80, 0).TickDecayNeeds();
        Assert.Equal(NeedState.THIRST, bot.Needs);
        new NeedManager(bot, 80, 80, 80).TickDecayNeeds();
        Assert.Equal(NeedState.ACTIVITY, bot.Needs);
    }
}
