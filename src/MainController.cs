using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The photos of one axis; the values are set in the inspector.
/// </summary>
[Serializable]
public class AxisPhotos
{
    [SerializeField] private Sprite[] m_Photos;

    public Sprite[] Photos { get { return m_Photos; } }
}

/// <summary>
/// Shows the photos of the chosen axis stepped by the slider, and shows the toggle layers while a
/// description toggle is on.
/// </summary>
public class MainController : MonoBehaviour
{
    [SerializeField] private SliderController m_SliderController;
    [SerializeField] private Image m_Photo;

    // 0 sagittal, 1 coronal, 2 axial
    [SerializeField] private AxisPhotos[] m_AxisPhotos;

    [SerializeField] private CameraLayerManager m_CameraLayerManager;
    [SerializeField] private DescriptionToggle[] m_DescriptionToggles;

    private Sprite[] m_CurrentPhotos;

    private void Awake()
    {
        m_SliderController.onSelectPhoto += SelectPhotoHandler;
        foreach (DescriptionToggle toggle in m_DescriptionToggles)
            toggle.onValueChanged += DescriptionToggleChangedHandler;
    }

    public void GoToAxes(int axisIndex)
    {
        m_CurrentPhotos = m_AxisPhotos[axisIndex].Photos;
        m_SliderController.Init(m_CurrentPhotos.Length);
    }

    private void SelectPhotoHandler(int index)
    {
        m_Photo.sprite = m_CurrentPhotos[index];
    }

    private void DescriptionToggleChangedHandler(DescriptionToggle toggle)
    {
        m_CameraLayerManager.ShowToggles(toggle.AnyTogglesOnInGroup());
    }
}
