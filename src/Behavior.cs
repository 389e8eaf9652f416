/*
 * Contract for bot behaviors: Bot.Update calls execute each frame, and the Behavior setter calls
 * end when a behavior is replaced.
 */
using UnityEngine;

public abstract class Behavior
{
    public abstract void execute();
    public abstract void end();

}
