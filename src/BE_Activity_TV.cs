/*
 * Walks a bot to the waypoint of its assigned eventable and starts refilling its current need
 * there. Once Activity reaches 100 it frees the eventable, clears the need and hands the bot back
 * to wandering. Within one execute the three phase flags pass control forward in order: go, start,
 * check.
 */
using UnityEngine;

public class BE_Activity_TV : Behavior
{
    GameObject m_go;

    /// <summary>
    /// At most one of these flags is true at a time. After completion all three are false, so
    /// execute then does nothing.
    /// </summary>
    bool phase_goto = true;
    bool phase_start_eat = false;
    bool phase_check_food = false;

    public BE_Activity_TV(GameObject go)
    {
        m_go = go;
        m_go.GetComponent<Emote>().PopBubble(EmoteNeeds.Fun);
    }

    public override void end()
    {
    }


    public override void execute()
    {
        if (phase_goto)
        {
            // Reads m_assigned_eventable on every frame, so an eventable must be assigned before
            // the first execute. Reaching within 1.5 units lets the start phase run in this same
            // frame.
            m_go.GetComponent<Bot>().m_agent.destination = m_go.GetComponent<Bot>().m_assigned_eventable.m_waypoint.transform.position;
            float dist = Vector3.Distance(m_go.transform.position, m_go.GetComponent<Bot>().m_assigned_eventable.m_waypoint.transform.position);
            if (dist <= 1.5f)
            {
                phase_goto = false;
                phase_start_eat = true;
            }
        }

        if (phase_start_eat)
        {
            phase_start_eat = false;
            phase_check_food = true;
            // Starts the fill coroutine only once, at 10 points per second. If Needs is already
            // NONE, Bot.FillNeeds starts nothing.
            m_go.GetComponent<Bot>().FillNeeds(10);
        }

        if (phase_check_food && m_go.GetComponent<Bot>().m_need_manager.Activity >= 100)
        {
            phase_check_food = false;
            m_go.GetComponent<Emote>().HideBubble();
            // EventableComplete has to run before Needs is cleared. It leaves the eventable's pool
            // and marks the bot FREE, and decay then resumes because Needs is NONE.
            m_go.GetComponent<Bot>().EventableComplete();
            m_go.GetComponent<Bot>().Needs = NeedState.NONE;
            m_go.GetComponent<Bot>().AssignBehavior(BehaviorOptions.WANDER);
        }

    }
}
