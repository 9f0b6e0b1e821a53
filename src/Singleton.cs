/*
 * Holds one T, created with new T() when the type initializes.
 */
using UnityEngine;

public class Singleton<T> where T : class, new()
{
    private static readonly T singleton = new T();
    public static T instance
    {
        get { return singleton; }
    }
}
