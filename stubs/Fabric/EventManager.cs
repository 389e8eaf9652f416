/*
 * Stand-in for the Fabric audio middleware: no sound is played. PostEvent counts each event by
 * name in m_posted, where the example and the tests read it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Fabric
{
    public class EventManager
    {
        public static readonly EventManager Instance = new EventManager();

        public readonly Dictionary<string, int> m_posted = new Dictionary<string, int>();

        public void PostEvent(string eventName, GameObject parentGameObject)
        {
            int count;
            m_posted.TryGetValue(eventName, out count);
            m_posted[eventName] = count + 1;
        }
    }
}
