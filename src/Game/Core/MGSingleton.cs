using UnityEngine;

// The game's managers (MGScene, MGLayer, MGSound ...): one object each, found in the scene or made on first use, kept across scene loads.
public class MGSingleton<T> : MonoBehaviour where T : MGSingleton<T>
{
    private static T _singleton;

    public static T instance
    {
        get
        {
            if (_singleton == null)
            {
                _singleton = FindObjectOfType(typeof(T)) as T;
                if (_singleton == null)
                {
                    GameObject container = new GameObject();
                    _singleton = container.AddComponent<T>();
                    _singleton.name = typeof(T).Name;
                }
            }

            return _singleton;
        }
    }

    protected bool isInstance
    {
        get { return _singleton == this; }
    }

    void Awake()
    {
        if (_singleton == null)
        {
            _singleton = (T)this;
            DontDestroyOnLoad(gameObject);
        }
        else if (_singleton != this)
        {
            Destroy(gameObject);
        }
    }
}
