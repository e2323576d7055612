// Stands in for the Unity player: the loaded scene, its frames and the inspector's fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
    public const float FRAME = 1f / 30f;
    internal static readonly List<GameObject> s_Objects = new List<GameObject>();
    internal static bool loaded;

    // Forgets the scene, the time, the input and the stored prefs.
    public static void Reset()
    {
        s_Objects.Clear();
        loaded = false;
        Time.time = 0f;
        Time.frameCount = 0;
        Input.Reset();
        PlayerPrefs.s_Strings.Clear();
        Application.quitRequested = false;
    }

    // Fills a [SerializeField] field by name, as the scene loader does from the inspector.
    public static void SetField(object target, string field, object value)
    {
        FieldInfo info = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        info.SetValue(target, info.FieldType.IsEnum ? Enum.ToObject(info.FieldType, value) : value);
    }

    public static void Seconds(float seconds) => Frames((int)Math.Round(seconds / FRAME));

    // The first frame wakes the objects built before it (the loaded scene); each frame runs
    // the Starts due, then the Updates, then the coroutines.
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.deltaTime = FRAME;
            Time.time += FRAME;
            Time.frameCount++;
            if (!loaded)
            {
                loaded = true;
                Array.ForEach(Behaviours(), behaviour => behaviour.Wake());
            }
            MonoBehaviour[] behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.m_Started && behaviour.isActiveAndEnabled))
            {
                behaviour.m_Started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour.isActiveAndEnabled))
                behaviour.Send("Update");
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                foreach (Coroutine coroutine in behaviour.m_Coroutines.ToArray())
                    if (!coroutine.done && !coroutine.Waiting)
                        coroutine.Resume();
                behaviour.m_Coroutines.RemoveAll(coroutine => coroutine.done);
            }
            Input.EndFrame();
        }
    }

    private static MonoBehaviour[] Behaviours() =>
        s_Objects.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.m_Components).OfType<MonoBehaviour>().ToArray();
}
