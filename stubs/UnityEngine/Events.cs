// Stands in for the Unity engine's events.
using System;

namespace UnityEngine.Events;

public class UnityEvent<T0>
{
    private Action<T0> m_Listeners;
    public void AddListener(Action<T0> call) => m_Listeners += call;
    public void Invoke(T0 arg) => m_Listeners?.Invoke(arg);
}
