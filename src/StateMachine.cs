/*
 * Holds one busy-or-free flag, starting FREE; callers set it freely without transition rules.
 */
using UnityEngine;

public enum StateMachineState
{
	BUSY,
	FREE
}

public class StateMachine
{
    private StateMachineState m_state;

    public StateMachine()
    {
        m_state = StateMachineState.FREE;
    }

    public StateMachineState State
    {
        get { return this.m_state; }
        set { this.m_state = value; }
    }

}
