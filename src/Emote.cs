/*
 * Forwards a bot's need display requests to its assigned Bubble.
 */
using UnityEngine;
using UnityEngine.UI;

public class Emote : MonoBehaviour {



    public Bubble Bubble;

    // pops a bubble.
    public void PopBubble(EmoteNeeds need)
    {
        // Starting the coroutine on the Bubble ties it to the Bubble's lifetime, not to this
        // component's.
        Bubble.StartCoroutine("Pop", need);
    }

    public void HideBubble()
    {
        Bubble.Hide();
    }
}
