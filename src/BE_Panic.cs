/*
 * Makes a hit bot run between random navmesh points at high speed, pausing 0.5 s at each one. On
 * entry it clears the bot's need and refills every need to 100. end restores normal movement and
 * sets the hit counter back. The cycle is: wait on the timer, pick a point, run until within 5
 * units, then wait again.
 */
using UnityEngine;

public class BE_Panic : Behavior
{
    GameObject m_go;
    Vector3 m_destination;

    bool m_hasDestination;
    bool m_startTimer;

    float m_timerLength;

    public BE_Panic(GameObject go)
    {
        m_go = go;
        m_hasDestination = false;
        m_startTimer = true;

        m_timerLength = GenRandomTimer();
        // Speed 5 and acceleration 100 replace the normal 1.15 and 8 that end puts back.
        m_go.GetComponent<Bot>().m_agent.speed = 5f;
        m_go.GetComponent<Bot>().m_agent.acceleration = 100f;
        m_go.GetComponent<Bot>().Needs = NeedState.NONE;
        // All needs go back to 100, so no need can cross the threshold of 20 during the panic.
        m_go.GetComponent<Bot>().m_need_manager.ResetNeeds();
        m_go.GetComponent<Emote>().PopBubble(EmoteNeeds.Panic);
    }

    public override void execute()
    {
        // timer 
        if(m_startTimer)
        {
            // The timer phase blocks every other step until it reaches 0. It then clears
            // m_hasDestination so that a fresh point is picked.
            m_timerLength -= Time.deltaTime;
            if (m_timerLength <= 0)
            {
                m_timerLength = GenRandomTimer();
                m_startTimer = false;
                m_hasDestination = false;
            }
            return;
        }

        // need a destination
        if (!m_hasDestination)
        {
            // When sampling fails, m_hasDestination stays false and a new point is tried on the
            // next frame.
            GenerateRandomDestination();
            return;
        }

        // check if we reached the destination
        if (Vector3.Distance(m_go.transform.position, m_destination) <= 5f)
        {
            m_startTimer = true;
            return;
        }

        // move towards
        m_go.GetComponent<Bot>().m_agent.destination = m_destination;
    }  

    public override void end()
    {
        // Bot's Behavior setter runs this whenever panic is replaced, so the speed reset and the
        // HP of 2 always take effect on leaving panic.
        m_go.GetComponent<Bot>().m_agent.speed = 1.15f;
        m_go.GetComponent<Bot>().m_agent.acceleration = 8f;
        m_go.GetComponent<RecieveHit>().HP = 2;
    }

    float GenRandomTimer()
    {
        return .5f;
    }

    void GenerateRandomDestination()
    {
        // Picks a point 20 to 30 units away in any direction and snaps it to the navmesh within
        // that same radius, using area mask 1.
        float range = Random.Range(20f, 30f);
        Vector3 randomDirection = Random.insideUnitSphere * range;
        randomDirection += m_go.transform.position;
        NavMeshHit hit;
        if(NavMesh.SamplePosition(randomDirection, out hit, range, 1))
        {
            m_hasDestination = true;
            m_destination = hit.position;
        }
    }

}
