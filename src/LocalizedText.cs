/*
 * Looks up a localized string by key once at Start, optionally lowercases or uppercases it, and
 * writes the result into the Text component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class LocalizedText : MonoBehaviour {
    [Header("Localization Text Key")]
    [SerializeField] private string m_TextKey;

    [Header("Visualization Settings"), SerializeField] private TextCases m_TextCase;
    private enum TextCases {
        Normal, Lower, Upper
    }

    private Text m_Text;

    /// <summary>
    /// Awake runs before Start, so the cached Text is ready when Start writes to it.
    /// </summary>
    private void Awake() {
        m_Text = GetComponent<Text>();
    }

    private void Start() {
        string txt = LocalizationService.GetText(m_TextKey);

        // ToLower and ToUpper follow the current culture's casing rules.
        switch(m_TextCase) {
            case TextCases.Normal:
                break;
            case TextCases.Lower:
                txt = txt.ToLower();
                break;
            case TextCases.Upper:
                txt = txt.ToUpper();
                break;
        }

        m_Text.text = txt;
    }

    private void Update () {
		
	}
}
