/*
 * Wraps the sibling UI Toggle and re-raises its value changes as an event carrying this component,
 * so listeners know which toggle changed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;


public class DescriptionToggle : MonoBehaviour {

	public event System.Action<DescriptionToggle> onValueChanged;

	public bool IsOn
	{
		get { return m_Toggle.isOn; }
	}

	private Toggle m_Toggle;

	private void Awake()
	{
		m_Toggle = GetComponent<Toggle>();
		m_Toggle.onValueChanged.AddListener(ValueChangedHandler);
	}

	public void SetStatus (bool on)
	{
        // Any exception is logged with the object's name and rethrown.
        try {m_Toggle.isOn = on;}
		catch(Exception){Debug.Log("..........." + this.transform.name); throw;}
	}

	public bool AnyTogglesOnInGroup()
	{
		// The toggle must belong to a ToggleGroup.
		return m_Toggle.group.AnyTogglesOn();
	}


	private void ValueChangedHandler (bool on)
	{
		if( onValueChanged != null )
			onValueChanged(this);
	}
}
