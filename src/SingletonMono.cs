/*
 * Gives lazy access to a single T component: the cached one, else the first found in the scene,
 * else a new GameObject named "[@TypeName]" carrying a fresh T.
 */
using UnityEngine;

public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T singleton;
    public static T instance
    {
        get
        {
            if (singleton == null)
            {
                singleton = (T)FindObjectOfType(typeof(T));
                if (singleton == null)
                {
                    singleton = new GameObject { name = "[@" + typeof(T).Name + "]" }.AddComponent<T>();
                }
            }
            return singleton;
        }
    }

    // helper: 
    public static bool IsInstanceValid() { return singleton != null; }
    void Reset() { name = typeof(T).Name; }
}
