/*
 * Switches the culling mask of the camera on this object between a toggle-showing mask and a
 * default one, starting with the default.
 */
using UnityEngine;

public class CameraLayerManager : MonoBehaviour
{
	[SerializeField]
	private LayerMask m_DefaultMask;

	[SerializeField]
	private LayerMask m_TogglestMask;



	private Camera m_MainCamera;



	private void Awake ()
	{
		m_MainCamera = GetComponent<Camera>();

		// Hide toggles by default
		ShowToggles(false);
	}

	public void ShowToggles (bool show)
	{
		m_MainCamera.cullingMask = show ? m_TogglestMask : m_DefaultMask;
	}
}
