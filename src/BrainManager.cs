/*
 * Spawns bots at random child spawn points and every 3 seconds pairs each free bot that has a need
 * with a random free eventable of that need's type. Each bot's Id equals its index in m_bot_list,
 * which lets the free-bot list store plain ints. The eventable list comes from EventManager's own
 * 3-second snapshot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BrainManager : MonoBehaviour {

    public EventManager m_eventManager;
    public Bot m_bot;
    public GameObject m_spawnPoints;
    List<Bot> m_bot_list;
    /// <summary>
    /// Ids of bots found FREE on the latest check. It is rebuilt on each loop.
    /// </summary>
    List<int> m_available_bots;


	// Use this for initialization
	public void Awake () {
        m_bot_list = new List<Bot>();
        m_available_bots = new List<int>();
	}
    
    public void Start () {
        StartCoroutine("UpdateCheckBotsState");
	}
	
    //-----------------------
    // Methods
    //-----------------------
    public void AddBot(int size = 1)
    {
        List<Transform> spawnPoints = new List<Transform>();
        // Iterating a Transform yields its direct children, so every child of m_spawnPoints is a
        // spawn point.
        foreach (Transform spawnPoint in m_spawnPoints.transform)
        {
            spawnPoints.Add(spawnPoint);
        }

        int max = spawnPoints.Count;
        int sp = 0;
        for(int i = 0; i < size; i++)
        {
            // Several bots can get the same spawn point. The y position is fixed at 1.5 for all of
            // them.
            sp = Random.Range(0, max);
            Vector3 pos = new Vector3(spawnPoints[sp].position.x, 1.5f, spawnPoints[sp].position.z);
            Bot bot_agent = Instantiate(m_bot, pos, Quaternion.identity) as Bot;
            // Setting Id to the list count before adding keeps Id equal to the list index, for
            // example the 13th bot gets Id 12.
            bot_agent.Id = m_bot_list.Count;
            m_bot_list.Add(bot_agent);
        }
    }

    public void Check_Free_Bots()
    {
        // clear active list
        m_available_bots.Clear();

        // fill in the active list
        foreach(Bot bot in m_bot_list)
        {
            if(bot.StateMachine.State == StateMachineState.FREE)
                m_available_bots.Add(bot.Id);
        }
    }
    
    //----------------------- 
    // IEnumerators
    //-----------------------
    IEnumerator UpdateCheckBotsState()
    {
        while(true)
        {
            Check_Free_Bots();

            foreach (int bot_id in m_available_bots)
            {
                Bot bot = m_bot_list[bot_id];
                // Only bots with a need are paired. Bots that are FREE and have no need keep their
                // current behavior.
                if (bot.Needs != NeedState.NONE && bot.StateMachine.State == StateMachineState.FREE)
                {
                    List<Eventable> eventables = m_eventManager.FindAvailableEventByType(bot.Needs);

                    // If no eventable of the type is free, the bot is simply tried again on the
                    // next pass.
                    if (eventables.Count > 0)
    {
                        int eventable_id = Random.Range(0, eventables.Count);
                        Eventable eventable = eventables[eventable_id];

                        // AssignBot switches the bot to the eventable's behavior, and
                        // AssignEventable then stores the eventable and marks the bot BUSY. Both
                        // finish before the behavior's first execute reads m_assigned_eventable.
                        eventable.AssignBot(bot);
                        bot.AssignEventable(eventable);
                    }
                }
            }

            // Pairing happens at most once every 3 seconds, so a needy bot can wait up to that
            // long.
            yield return new WaitForSeconds(3);
        }  
    }
}
