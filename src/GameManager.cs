/*
 * Spawns the guests when the scene starts by asking BrainManager for 13 bots.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

    public BrainManager m_brainManager;
    public BrainManager BrainManager
    {
        get { return m_brainManager; }
    }

	// Use this for initialization
	public void Awake () {
	}
	
    public void Start ()
    {
        // Start runs after every Awake, so BrainManager's lists exist by now.
        m_brainManager.AddBot(13);   
	}
}
