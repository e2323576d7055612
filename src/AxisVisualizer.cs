/*
 * Shows or hides three plane sprites depending on how squarely the main camera faces each one.
 * Awake looks up each plane's FadeObjectInOut. Every Update measures the angle between the
 * camera's forward and each plane's forward, then starts a fade in or out only when that plane's
 * visibility changes. Paired FadedIn and FadedOut flags per plane keep a fade from restarting
 * every frame, and a plane that starts fading in writes its label into the shared text.
 */
using UnityEngine;
using UnityEngine.UI;

public class AxisVisualizer : MonoBehaviour
{
    [SerializeField] private SpriteRenderer m_sagittalPlane;
    [SerializeField] private SpriteRenderer m_coronalPlane;
    [SerializeField] private SpriteRenderer m_axialPlane;
    [SerializeField] private Camera m_Camera;
    [SerializeField] private Text m_axisLabel;
    [SerializeField] private string m_sagittal_label;
    [SerializeField] private string m_coronal_label;
    [SerializeField] private string m_axial_label;
    /// <summary>
    /// Half-width in degrees of the cone around either direction of a plane's forward axis; the
    /// camera must look inside it for the plane to show.
    /// </summary>
    [SerializeField] private float angle_offset = 45f;
    [SerializeField] private float m_fadeTime = .4f;
    private Color m_sagittalColor;
    private Color m_coronalColor;
    private Color m_axialColor;
    FadeObjectInOut m_fader_Sagittal;
    FadeObjectInOut m_fader_Coronal;
    FadeObjectInOut m_fader_Axial;
    /// <summary>
    /// All these flags start false, so the first Update starts a fade on every plane, either in or
    /// out.
    /// </summary>
    private bool m_sagittal_FadedOut = false;
    private bool m_sagittal_FadedIn = false;
    private bool m_coronal_FadedOut = false;
    private bool m_coronal_FadedIn = false;
    private bool m_axial_FadedOut = false;
    private bool m_axial_FadedIn = false;
    private bool m_sagittal_shouldBeVisbile = true;
    private bool m_coronal_shouldBeVisbile = true;
    private bool m_axial_shouldBeVisbile = true;

    private void Awake()
    {
        m_fader_Sagittal = m_sagittalPlane.GetComponent<FadeObjectInOut>();
        m_fader_Coronal = m_coronalPlane.GetComponent<FadeObjectInOut>();
        m_fader_Axial = m_axialPlane.GetComponent<FadeObjectInOut>();
    }

    void Start()
    {
        m_sagittalColor = m_sagittalPlane.color;
        m_coronalColor = m_coronalPlane.color;
        m_axialColor = m_axialPlane.color;
    }

    //Unity function
    void Update()
    {
        // Vector3.Angle returns 0 to 180 degrees, and Camera.main is read here, not m_Camera.
        float angleSagittal = Vector3.Angle(Camera.main.transform.forward, m_sagittalPlane.transform.forward);
        float angleCoronal = Vector3.Angle(Camera.main.transform.forward, m_coronalPlane.transform.forward);
        float angleAxial = Vector3.Angle(Camera.main.transform.forward, m_axialPlane.transform.forward);
        // Looking along or against the plane's forward both count. With an offset of 45, angles of
        // 30 and 150 show the plane, since 180 minus 150 is 30, while 90 hides it.
        m_sagittal_shouldBeVisbile = (angleSagittal < angle_offset || 180 - angleSagittal < angle_offset);
        m_coronal_shouldBeVisbile = (angleCoronal < angle_offset || 180 - angleCoronal < angle_offset);
        m_axial_shouldBeVisbile = (angleAxial < angle_offset || 180 - angleAxial < angle_offset);

        if (m_sagittal_shouldBeVisbile)
        {
            if (!m_sagittal_FadedIn)
            {
                m_fader_Sagittal.FadeIn();
                m_sagittal_FadedIn = true;
                m_sagittal_FadedOut = false;
                // The label changes only on the frame a plane starts fading in; if several start
                // in one frame, the later block wins, with axial last.
                m_axisLabel.text = m_sagittal_label;
            }
        }
        else
        {
            if (!m_sagittal_FadedOut)
            {
                m_fader_Sagittal.FadeOut();
                m_sagittal_FadedOut = true;
                m_sagittal_FadedIn = false;
            }
        }

        if (m_coronal_shouldBeVisbile)
        {
            if (!m_coronal_FadedIn)
            {
                m_fader_Coronal.FadeIn();
                m_coronal_FadedIn = true;
                m_coronal_FadedOut = false;
                m_axisLabel.text = m_coronal_label;
            }
        }
        else
        {
            if (!m_coronal_FadedOut)
            {
                m_fader_Coronal.FadeOut();
                m_coronal_FadedOut = true;
                m_coronal_FadedIn = false;
            }
        }

        if (m_axial_shouldBeVisbile)
        {
            if (!m_axial_FadedIn)
            {
                m_fader_Axial.FadeIn();
                m_axial_FadedIn = true;
                m_axial_FadedOut = false;
                m_axisLabel.text = m_axial_label;
            }
        }
        else
        {
            if (!m_axial_FadedOut)
            {
                m_fader_Axial.FadeOut();
                m_axial_FadedOut = true;
                m_axial_FadedIn = false;
            }
        }
    }
}
