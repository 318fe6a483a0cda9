// Stand-in for Unity's events (UnityEngine.Events): plain listener lists that really call their listeners, as the UI's
// events need, plus the scene's persistent calls that a placeholder gives; nothing drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal readonly List<System.Delegate> _calls = new List<System.Delegate>();

        // The scene's own calls (the inspector's, read from a placeholder): the event's value sent to a method of an object
        // (SetActive sets it active); run first, kept by RemoveAllListeners, copied with the object.
        internal readonly List<KeyValuePair<GameObject, string>> _persistent = new List<KeyValuePair<GameObject, string>>();

        internal void InvokePersistent(object arg)
        {
            foreach (KeyValuePair<GameObject, string> call in _persistent.ToArray())
            {
                if (call.Value == "SetActive")
                    call.Key.SetActive(System.Convert.ToBoolean(arg));
                else
                    call.Key.SendMessage(call.Value, arg);
            }
        }

        public void RemoveAllListeners()
        {
            _calls.Clear();
        }

        // A copy, so a listener may add or remove listeners while the event runs (as in Unity).
        internal System.Delegate[] Calls()
        {
            return _calls.ToArray();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { _calls.Add(call); }

        public void Invoke()
        {
            InvokePersistent(null);
            foreach (System.Delegate d in Calls())
                ((UnityAction)d)();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { _calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (System.Delegate d in Calls())
                ((UnityAction<T0>)d)(arg0);
        }
    }
}
