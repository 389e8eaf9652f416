/*
 * Base for bots and eventables: an Id, a StateMachine holding FREE or BUSY, and a BehaviorManager
 * reference that each subclass fills in Awake.
 */
using UnityEngine;

public class Entity : MonoBehaviour {

    int m_id;
    public int Id
    {
        get { return m_id; }
        set { m_id = value; }
    }

    /// <summary>
    /// Each entity gets its own StateMachine instance.
    /// </summary>
    protected StateMachine m_state_machine = new StateMachine();
    public StateMachine StateMachine
    {
        get { return m_state_machine; }
        set { m_state_machine = value; }
    }

    protected BehaviorManager m_behaviorManager;
}
