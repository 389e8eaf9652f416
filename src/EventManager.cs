/*
 * Collects every Eventable under m_EventablesList and gives each an Id equal to its index. Every 3
 * seconds it rebuilds a list of those in the FREE state, and BrainManager then filters that list
 * by need type. Because the list is rebuilt only every 3 seconds, it can be up to 3 seconds old.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EventManager : MonoBehaviour {

    public GameObject m_EventablesList;
    List<Eventable> m_eventables;
    List<int> m_available_events;

    public void Awake()
    {
        m_eventables = new List<Eventable>();
        m_available_events = new List<int>();
        // Filling the list in Awake makes it ready before any Start, including BrainManager's
        // pairing loop.
        PopulateEventables();
    }

    public void Start()
    {
        StartCoroutine("UpdateCheckEventablesState");
    }


	
    void PopulateEventables()
    {
        foreach (Transform child in m_EventablesList.transform)
        {
            // Every direct child must carry an Eventable component.
            Eventable eventable = child.gameObject.GetComponent<Eventable>();
            eventable.Id = m_eventables.Count;
            m_eventables.Add(eventable);
        }
    }

    public List<Eventable> FindAvailableEventByType(NeedState type)
    {
        List<Eventable> unassigned_events = new List<Eventable>();

        // Reads only the latest FREE snapshot, so the result can be empty until the first check
        // runs in Start. One filled since the snapshot is left out, so no bot is paired with a
        // full eventable.
        foreach(int event_id in m_available_events)
        {
            if (m_eventables[event_id].EventType == type && m_eventables[event_id].IsPoolFull() == false)
            {
                unassigned_events.Add(m_eventables[event_id]);
            }
        }

        return unassigned_events;
    }

    public void CheckFreeEventables()
    {
        m_available_events.Clear();

        foreach(var eventable in m_eventables)
        {
            if (eventable.StateMachine.State == StateMachineState.FREE)
            {
                m_available_events.Add(eventable.Id);
            }
        }
    }

    IEnumerator UpdateCheckEventablesState()
    {
        while (true)
        {
            CheckFreeEventables();
            yield return new WaitForSeconds(3f);
        }
    }
}
