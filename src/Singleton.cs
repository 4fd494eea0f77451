using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// Generic lazy singleton. The newest instance created overwrites the static field.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : class
{
    #region Singleton Explanation

    // http://msdn.microsoft.com/en-us/library/ff650316.aspx

    #endregion

    #region Member Variables

    protected static T _instance;

    #endregion

    #region Constructors

    public Singleton()
    {
        _instance = this as T;
    }

    #endregion

    #region Static Properties

    public static T Instance
    {
        get
        {
            // If no live instance exists (none yet, or a destroyed one), one is added to the
            // persistent manager object, so the property never returns null for a MonoBehaviour T.
            if ((_instance as Object) == null)
            {
                _instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T;
            }
            return _instance;
        }
    }

    #endregion

    #region Static Methods

    public static void Instantiate()
    {
        _instance = Instance;
    }

    #endregion

    #region Methods

    public void ExecuteAfterCoroutine(IEnumerator coroutine, Action action)
    {
        StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
    }

    /// <summary>
    /// Runs the coroutine to the end on this object, then calls the action once.
    /// </summary>
    public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, Action action)
    {
        yield return StartCoroutine(coroutine);
        action();
    }

    #endregion
}
