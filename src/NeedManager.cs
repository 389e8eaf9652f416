/*
 * Tracks one bot's hunger, thirst and activity on a 0 to 100 scale, with each value starting at
 * 100. Each decay tick lowers all three by that bot's own rates. Any value at or below 20 sets the
 * bot's Needs, and since later checks overwrite earlier ones, activity wins over thirst and thirst
 * over hunger in the same tick. Fill ticks raise one chosen value by m_fill_rate, capped at 100.
 */
using UnityEngine;

public class NeedManager
{
    Bot m_bot;

    float m_base;

    /// <summary>
    /// Default 5 per tick. Bot.FillNeeds overwrites it for every fill.
    /// </summary>
    public float m_fill_rate;
    /// <summary>
    /// A value of 20 or below counts as a need.
    /// </summary>
    float m_threshold;

    float m_hunger;
    float m_thirst;
    float m_activity;

    float m_hunger_decay;
    float m_thirst_decay;
    float m_activity_decay;

    public NeedManager(Bot bot, float hunger, float thirst, float activity)
    {
        m_bot = bot;
        m_base = 100f;
        m_fill_rate = 5f;
        m_threshold = 20f;

        // All three start full at m_base, which must be set before this call.
        ResetNeeds();
        m_hunger_decay = hunger;
        m_thirst_decay = thirst;
        m_activity_decay = activity;
    }

    public float Hunger
    {
        get { return m_hunger; }
    }

    public float Thirst
    {
        get { return m_thirst; }
    }

    public float Activity
    {
        get { return m_activity; }
    }

    public void TickDecayNeeds()
    {
        TickHungerDecay();
        TickThirstDecay();
        TickActivityDecay();
    }

    /// <summary>
    /// Any other state, such as NONE, changes nothing.
    /// </summary>
    public void TickFillNeeds(NeedState state)
    {
        switch (state)
        {
            case NeedState.HUNGER:
                {
                    TickHungerFill();
                    break;
                }
            case NeedState.THIRST:
                {
                    TickThirstFill();
                    break;
                }
            case NeedState.ACTIVITY:
                {
                    TickActivityFill();
                    break;
                }
        }
    }

    void TickHungerFill()
    {
        // Capped at 100: at rate 10, a value of 95 becomes 100 rather than 105.
        m_hunger += m_fill_rate;
        m_hunger = Mathf.Min(m_base, m_hunger);
    }

    void TickThirstFill()
    {
        m_thirst += m_fill_rate;
        m_thirst = Mathf.Min(m_base, m_thirst);
    }

    void TickActivityFill()
    {
        m_activity += m_fill_rate;
        m_activity = Mathf.Min(m_base, m_activity);
    }

    void TickHungerDecay()
    {
        // Clamped at 0. With decay 7, a value of 5 becomes 0 rather than -2.
        m_hunger -= m_hunger_decay;
        m_hunger = Mathf.Max(0, m_hunger);
        // The need is set on every tick while the value stays at or below 20, but Bot only ticks
        // decay while Needs is NONE.
        if(m_hunger <= m_threshold)
            m_bot.Needs = NeedState.HUNGER;
    }

    void TickThirstDecay()
    {
        m_thirst -= m_thirst_decay;
        m_thirst = Mathf.Max(0, m_thirst);
        if (m_thirst <= m_threshold)
            m_bot.Needs = NeedState.THIRST;
    }

    void TickActivityDecay()
    {
        m_activity -= m_activity_decay;
        m_activity = Mathf.Max(0, m_activity);
        if (m_activity <= m_threshold)
            m_bot.Needs = NeedState.ACTIVITY;
    }

    void ResetHungerNeed()
    {
        m_hunger = m_base;
    }
    void ResetThirstNeed()
    {
        m_thirst = m_base;
    }
    void ResetActivityNeed()
    {
        m_activity = m_base;
    }

    /// <summary>
    /// BE_Panic calls this to refill all three values to 100.
    /// </summary>
    public void ResetNeeds()
    {
        ResetHungerNeed();
        ResetThirstNeed();
        ResetActivityNeed();
    }
}
