using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs one input field with the stored record name it fills and the checkmark shown when its
/// content is valid; the values are set in the inspector.
/// </summary>
[Serializable]
public class InputFieldMatch
{
    // The reference for the email field or password field
    [SerializeField] private InputField m_InputField;

    // the name of the query field
    [SerializeField] private string m_TableFieldName;

    // the checkmark to show when the field is valid
    [SerializeField] private GameObject m_ValidCheckmark;

    [SerializeField] private bool m_IsMail;

    public InputField InputField { get { return m_InputField; } }
    public string TableFieldName { get { return m_TableFieldName; } }
    public bool IsMail { get { return m_IsMail; }  }
    public GameObject ValidCheckmark { get { return m_ValidCheckmark; } }
}
