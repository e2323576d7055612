using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The registration form: each field's checkmark shows while its text is valid, and a valid form
/// is stored in PlayerPrefs before access is granted.
/// </summary>
public class RegistrationManager : MonoBehaviour
{
    [SerializeField] private GameObject m_Form;
    [SerializeField] private InputFieldMatch[] m_Fields;

    public event System.Action onAccessGranted;

    public void Init()
    {
        if (IsRegistered())
        {
            GrantAccess();
            return;
        }

        m_Form.SetActive(true);
        foreach (InputFieldMatch field in m_Fields)
        {
            InputFieldMatch match = field;
            match.InputField.onValueChanged.AddListener((text) => UpdateCheckmark(match));
            UpdateCheckmark(match);
        }
    }

    /// <summary>
    /// Called by the form's register button; with any invalid field nothing is stored.
    /// </summary>
    public void Register()
    {
        foreach (InputFieldMatch field in m_Fields)
        {
            if (!IsValid(field))
                return;
        }

        foreach (InputFieldMatch field in m_Fields)
            PlayerPrefs.SetString(field.TableFieldName, field.InputField.text);

        m_Form.SetActive(false);
        GrantAccess();
    }

    private bool IsRegistered()
    {
        foreach (InputFieldMatch field in m_Fields)
        {
            if (!PlayerPrefs.HasKey(field.TableFieldName))
                return false;
        }
        return true;
    }

    private static bool IsValid(InputFieldMatch field)
    {
        string text = field.InputField.text;
        if (field.IsMail)
            return Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        return !string.IsNullOrEmpty(text);
    }

    private void UpdateCheckmark(InputFieldMatch field)
    {
        field.ValidCheckmark.SetActive(IsValid(field));
    }

    private void GrantAccess()
    {
        if (onAccessGranted != null)
            onAccessGranted();
    }
}
