/*
 * Lazily creates one GameObject named -SingletonManager that is kept across scene loads;
 * Singleton<T>.Instance adds its components to it.
 */
using UnityEngine;

public class SingletonManager
{
    #region Static Properties

    /// <summary>
    ///     GameObject that contains all Singletons
    /// </summary>
    private static GameObject _gameObject = null;
    public static GameObject gameObject
    {
        get
        {
            // Unity's null check is also true for a destroyed object, so a new one is made in that
            // case too.
            if (_gameObject == null)
            {
                _gameObject = new GameObject("-SingletonManager");
                Object.DontDestroyOnLoad(_gameObject);
            }
            return _gameObject;
        }
    }

    #endregion
}
