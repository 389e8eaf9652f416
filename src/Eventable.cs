/*
 * Holds a fridge, drink station or TV that serves bots of one need type, up to m_maxAssignedBots
 * at once. AssignBot adds a bot and switches it to this eventable's behavior, and the state goes
 * BUSY once the pool is full. RemoveBot drops a bot and sets the state to FREE.
 */
using UnityEngine;
using System.Collections.Generic;

public class Eventable : Entity {

    public NeedState m_eventableType;
    List<Bot> m_assigned_bots;
    public GameObject m_waypoint;
    public int m_maxAssignedBots = 1;

    public NeedState EventType
    {
        get { return m_eventableType; }
    }
    
	// Use this for initialization
	public void Awake () {
        // The capacity is read in Awake, so inspector changes made later do not resize it.
        // Capacity only hints the list size, and IsPoolFull enforces the limit.
        m_assigned_bots = new List<Bot>(m_maxAssignedBots);
        m_behaviorManager = GetComponent<BehaviorManager>();
	}
	
    public void AssignBot(Bot bot)
    {
        // A call on a full pool adds nothing.
        if (IsPoolFull() == false)
        {
            m_assigned_bots.Add(bot);
            // Releases any eventable the bot already held before the new behavior is set.
            bot.EventableComplete();
            bot.AssignBehavior(m_behaviorManager.m_behaviorType);

            // With the default capacity of 1, the first bot makes it BUSY.
            if (IsPoolFull())
            {
                StateMachine.State = StateMachineState.BUSY;
            }
        }
    }

    public void RemoveBot(Bot bot)
    {        
        // If the bot is not in the pool, nothing is removed, but the state below is still updated.
        m_assigned_bots.Remove(bot);

        // as soon as the 1st bot leaves the queue - change to free.
        if (IsPoolFull() == false)
        {
            StateMachine.State = StateMachineState.FREE;
        }
    }

    public bool IsPoolFull()
    {
        return (m_maxAssignedBots == m_assigned_bots.Count);
    }


}
