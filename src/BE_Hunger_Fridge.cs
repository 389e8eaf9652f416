/*
 * Walks a bot to its assigned eventable's waypoint, then starts refilling its current need and
 * plays the eat sound once. When Hunger reaches 100 it releases the eventable and switches the bot
 * back to wandering. The phase flags pass control forward within a single execute call.
 */
using UnityEngine;

public class BE_Hunger_Fridge : Behavior
{
    GameObject m_go;

    bool phase_goto = true;
    bool phase_start_eat = false;
    bool phase_check_food = false;

    public BE_Hunger_Fridge(GameObject go)
    {
        m_go = go;
        m_go.GetComponent<Emote>().PopBubble(EmoteNeeds.Hunger);
    }

    public override void end()
    {
    }

    public override void execute()
    {
        if (phase_goto)
        {
            // Reads m_assigned_eventable on every frame, so the bot must already be assigned one.
            // The destination is refreshed each frame, so a moving waypoint is followed.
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
            // Runs once: 10 points per second means a bot at hunger 20 takes 8 ticks to reach 100.
            m_go.GetComponent<Bot>().FillNeeds(10);
            // The sound is attached to this bot's game object.
            Fabric.EventManager.Instance.PostEvent("Eat", m_go);
        }

        // The check is repeated every frame until the fill coroutine pushes Hunger to its cap of
        // 100.
        if (phase_check_food && m_go.GetComponent<Bot>().m_need_manager.Hunger >= 100)
        {
            phase_check_food = false;
            m_go.GetComponent<Emote>().HideBubble();
            m_go.GetComponent<Bot>().EventableComplete();
            m_go.GetComponent<Bot>().Needs = NeedState.NONE;
            m_go.GetComponent<Bot>().AssignBehavior(BehaviorOptions.WANDER);
        }
    }
}
