using UnityEngine;

/// <summary>
/// One live instance of T, reached through Singleton&lt;T&gt;.Instance. The first instance is kept across
/// level loads; a later one destroys its own GameObject.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
            }
            return instance;
        }
    }

    public virtual void Awake()
    {
        if (instance == null || instance == this)
        {
            instance = this as T;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
