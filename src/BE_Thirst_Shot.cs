using UnityEngine;

public class BE_Thirst_Shot : Behavior
{
    GameObject m_go;

    bool phase_goto = true;
    bool phase_start_eat = false;
    bool phase_check_food = false;

    public BE_Thirst_Shot(GameObject go)
    {
        m_go = go;
        m_go.GetComponent<Emote>().PopBubble(EmoteNeeds.Thirst);
    }
    

    public override void end()
    {
    }

    public override void execute()
    {
        if (phase_goto)
        {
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
            m_go.GetComponent<Bot>().FillNeeds(10);
        }

        if (phase_check_food && m_go.GetComponent<Bot>().m_need_manager.Thirst >= 100)
        {
            phase_check_food = false;
            m_go.GetComponent<Emote>().HideBubble();
            m_go.GetComponent<Bot>().EventableComplete();
            m_go.GetComponent<Bot>().Needs = NeedState.NONE;
            m_go.GetComponent<Bot>().AssignBehavior(BehaviorOptions.WANDER);
        }
    }
}
