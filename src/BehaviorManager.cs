/*
 * Keeps the behavior type chosen for one game object and builds a matching Behavior from it.
 * Bot.AssignBehavior writes m_behaviorType first and then calls InitBehavior, so the new object
 * always reflects the latest type.
 */
using UnityEngine;

public class BehaviorManager : MonoBehaviour {

    public BehaviorOptions m_behaviorType;

    /// <summary>
    /// WANDER, NONE and any value not listed here all produce a wander behavior, so this never
    /// returns null.
    /// </summary>
    public Behavior InitBehavior() {
        switch (m_behaviorType) {
            case BehaviorOptions.WANDER:
            default:
                return new BE_Wander(this.gameObject);
            case BehaviorOptions.PANIC:
                return new BE_Panic(this.gameObject);
            case BehaviorOptions.ACTIVITY_TV:
                return new BE_Activity_TV(this.gameObject);
            case BehaviorOptions.THIRST_SHOT:
                return new BE_Thirst_Shot(this.gameObject);
            case BehaviorOptions.HUNGER_FRIDGE:
                return new BE_Hunger_Fridge(this.gameObject);
            case BehaviorOptions.NONE:
                return new BE_Wander(this.gameObject);
        }
    }
}
