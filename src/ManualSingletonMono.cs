using UnityEngine;


/// <summary>
///  사용 전에 초기화 필요, Bootstrap 클래스 : instance = this;
/// </summary>
public class ManualSingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Awake of T and cleared when that object is destroyed; it is null
    /// before any Awake runs.
    /// </summary>
    public static T instance
    {
        get;
        private set;
    }

    void Reset() { name = typeof(T).Name; }

    protected virtual void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
        }
    }

    // optional: you are not supposed to destroy initializer
    protected void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }
}
