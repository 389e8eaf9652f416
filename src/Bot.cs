/*
 * Drives one house guest. It runs its current Behavior each frame, drives the walk animation and
 * step sound from its speed, and ticks its NeedManager. A decay coroutine lowers needs once per
 * second while no need is set. Crossing the threshold sets Needs, and BrainManager then pairs the
 * bot with a free eventable through AssignEventable. The eventable's behavior walks the bot there
 * and calls FillNeeds, which runs a per-need coroutine until the value hits 100. EventableComplete
 * and RemoveEventable hand the bot back to FREE.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bot : Entity {

    public Animator m_anim;
    public NavMeshAgent m_agent;
    public NeedManager m_need_manager;
    public Eventable m_assigned_eventable;


    Vector3 previous = Vector3.zero;
    float velocity;

    // The behavior we will execute.
    private Behavior m_behavior;
    /// <summary>
    /// The setter always ends the outgoing behavior first, so cleanup such as BE_Panic restoring
    /// speed runs on every switch.
    /// </summary>
    public Behavior Behavior
    {
        get { return m_behavior; }
        set
        {
            if(m_behavior != null)
            {
                m_behavior.end();
            }
            m_behavior = value;
        }
    }

    public Texture m_texture;

    public bool m_alive;
    
    public NeedState m_needs;
    public NeedState Needs
    {
        get { return m_needs; }
        set { m_needs = value; }
    }

    //=======================================================
    // Methods
    //=======================================================
    public void Awake() {
        // The Animator is expected on the first child, not on this object.
        m_anim = transform.GetChild(0).GetComponent<Animator>();
        m_agent = GetComponent<NavMeshAgent>();
        m_behaviorManager = GetComponent<BehaviorManager>();

        // Each bot gets its own decay per second between 1 and 10. For example, hunger decay 4
        // takes a full 100 down to the threshold of 20 in 20 seconds.
        float hungerDecay = Random.Range(1f, 10f);
        float thirstDecay = Random.Range(1f, 10f);
        float activityDecay = Random.Range(1f, 10f);
        m_need_manager = new NeedManager(this, hungerDecay, thirstDecay, activityDecay);
        m_assigned_eventable = null;
        m_alive = true;

        m_needs = NeedState.NONE;
    }
  

	// Use this for initialization
	public void Start () {
        // The coroutine is started by name, so it must match the IEnumerator method name exactly.
        StartCoroutine("UpdateDecayNeeds");

        // This is where we should define a list a textures.
        AssignBehavior(m_behaviorManager.m_behaviorType);
        List<Texture> textures = new List<Texture>();
        textures.Add(Resources.Load("Textures/01") as Texture);
        textures.Add(Resources.Load("Textures/02") as Texture);
        textures.Add(Resources.Load("Textures/03") as Texture);
        textures.Add(Resources.Load("Textures/04") as Texture);
        textures.Add(Resources.Load("Textures/05") as Texture);
        textures.Add(Resources.Load("Textures/06") as Texture);
        textures.Add(Resources.Load("Textures/07") as Texture);
        textures.Add(Resources.Load("Textures/08") as Texture);
        textures.Add(Resources.Load("Textures/09") as Texture);
        textures.Add(Resources.Load("Textures/10") as Texture);
        textures.Add(Resources.Load("Textures/11") as Texture);
        textures.Add(Resources.Load("Textures/12") as Texture);
        // The int overload of Random.Range excludes the max, so id is 0 to 11, one of the twelve
        // loaded textures.
        int id = Random.Range(0, textures.Count);
        m_texture = textures[id];
    }
	
	// Update is called once per frame
	public void Update () {
        if(m_behavior != null)
        {
            m_behavior.execute();
        }
        // Speed in units per second comes from the distance moved since the last frame. Moving
        // 0.05 units in 0.02 s gives 2.5.
        velocity = (this.transform.position - previous).magnitude / Time.deltaTime;
        previous = transform.position;
        m_anim.SetFloat("Velocity", velocity);

        // Posts a step sound on every frame that the agent is moving.
        if(m_agent.velocity != Vector3.zero)
            Fabric.EventManager.Instance.PostEvent("Step", this.gameObject);


    }

    public void AssignBehavior(BehaviorOptions behavior)
    {
        // The type is stored on the manager before InitBehavior reads it, and the setter then ends
        // the old behavior.
        m_behaviorManager.m_behaviorType = behavior;
        this.Behavior = m_behaviorManager.InitBehavior();
    }

    /// <summary>
    /// Leaving the eventable's pool first lets that eventable turn FREE again, and RemoveEventable
    /// then marks this bot FREE.
    /// </summary>
    public void EventableComplete()
    {
        if (m_assigned_eventable != null)
        {
            m_assigned_eventable.RemoveBot(this);
            RemoveEventable(m_assigned_eventable);
        }
    }

    public void AssignEventable(Eventable eventable)
    {
        // BUSY keeps BrainManager from offering this bot another eventable until RemoveEventable
        // sets it FREE.
        StateMachine.State = StateMachineState.BUSY;
        m_assigned_eventable = eventable;

    }

    public void RemoveEventable(Eventable eventable)
    {
        StateMachine.State = StateMachineState.FREE;
        m_assigned_eventable = null;
    }


    /// <summary>
    /// Only the need currently in Needs is filled. The coroutine name is built from the enum name,
    /// for example "Fill_HUNGER", so those method names must match the NeedState values.
    /// </summary>
    public void FillNeeds(float modifier = 5.0f)
    {        
        if(m_needs != NeedState.NONE)
        {
            // The rate is shared by the whole NeedManager and is applied on each one-second tick.
            m_need_manager.m_fill_rate = modifier;
            StartCoroutine("Fill_" + m_needs);
        }
    }


    //=======================================================
    // IEnumerators
    //=======================================================
    IEnumerator Fill_HUNGER()
    {
        while(true)
        {
            // Fills once immediately, then once per second until the cap. At rate 10 a hunger of
            // 20 goes 30, 40 and so on up to 100 over 8 ticks.
            m_need_manager.TickFillNeeds(NeedState.HUNGER);

            if(m_need_manager.Hunger >= 100)
            {
                yield break;
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    IEnumerator Fill_THIRST()
    {
        while(true)
        {
            m_need_manager.TickFillNeeds(NeedState.THIRST);

            if(m_need_manager.Thirst >= 100)
            {
                yield break;
            }

            yield return new WaitForSeconds(1.0f);
        }
    }

    IEnumerator Fill_ACTIVITY()
    {
        while(true)
        {
            m_need_manager.TickFillNeeds(NeedState.ACTIVITY);

            if (m_need_manager.Activity >= 100)
            {
                yield break;
            }

            yield return new WaitForSeconds(1.0f);
        }
    }
        
    IEnumerator UpdateDecayNeeds()
    {
        while(true)
        {
            // Decay pauses while any need is set, so a waiting or filling bot does not drift
            // further down.
            if(m_alive && m_needs == NeedState.NONE)
                m_need_manager.TickDecayNeeds();

            yield return new WaitForSeconds(1.0f);
        }
    }
}
