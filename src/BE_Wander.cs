/*
 * Moves a bot between random nearby navmesh points, idling 0.5 to 3.5 s between trips. execute
 * cycles through three steps: count down the timer, sample a destination, then steer until within
 * 5 units, which restarts the timer. It has no cleanup, so end does nothing.
 */
using UnityEngine;

public class BE_Wander : Behavior {

    GameObject m_go;
    Vector3 m_destination;
    
    bool m_hasDestination;
    bool m_startTimer;

    float m_timerLength;

    public BE_Wander(GameObject go)
    {
        m_go = go;
        m_hasDestination = false;
        m_startTimer = true;

        m_timerLength = GenRandomTimer();
    }
    
    public override void execute() {
        // timer 
        if(m_startTimer)
        {
            // Each wait is a fresh random length, for example 2.1 s at 60 fps is about 126 frames,
            // and nothing else runs until it elapses.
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
            // A failed navmesh sample leaves m_hasDestination false, so the next frame simply
            // tries again.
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

    public override void end() {
    }

    float GenRandomTimer()
    {
        return Random.Range(.5f, 3.5f);
    }

    void GenerateRandomDestination()
    {
        // Picks a point 10 to 20 units away in any direction, then snaps it to the nearest navmesh
        // spot within the same radius, using area mask 1.
        float range = Random.Range(10f, 20f);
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
