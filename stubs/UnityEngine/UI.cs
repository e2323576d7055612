// Stands in for the Unity engine's UI.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text { get; set; } = "";
}

public class Image : MonoBehaviour
{
    public Sprite sprite { get; set; }
}

public class InputField : MonoBehaviour
{
    private string m_Text = "";
    public readonly UnityEvent<string> onValueChanged = new UnityEvent<string>();

    public string text
    {
        get => m_Text;
        set { if (value != m_Text) onValueChanged.Invoke(m_Text = value); }
    }
}

public class Slider : MonoBehaviour
{
    private float m_Value;
    public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

    // From 0 to 1.
    public float value
    {
        get => m_Value;
        // The range is fixed at 0 to 1 in this stub, unlike Unity, whose Slider clamps to its
        // minValue and maxValue.
        set { if (Mathf.Clamp01(value) != m_Value) onValueChanged.Invoke(m_Value = Mathf.Clamp01(value)); }
    }
}

public class Toggle : MonoBehaviour
{
    private bool m_IsOn;
    private ToggleGroup m_Group;
    public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

    public ToggleGroup group
    {
        get => m_Group;
        set { m_Group?.m_Toggles.Remove(this); m_Group = value; m_Group?.m_Toggles.Add(this); }
    }

    // Turning on turns the others of the group off.
    public bool isOn
    {
        get => m_IsOn;
        set
        {
            if (value == m_IsOn)
                return;
            m_IsOn = value;
            if (value && m_Group != null)
                m_Group.m_Toggles.FindAll(other => other != this).ForEach(other => other.isOn = false);
            onValueChanged.Invoke(value);
        }
    }
}

public class ToggleGroup : MonoBehaviour
{
    internal readonly List<Toggle> m_Toggles = new List<Toggle>();
    public bool AnyTogglesOn() => m_Toggles.Exists(toggle => toggle.isOn);
}
