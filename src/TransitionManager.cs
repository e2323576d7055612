/*
 * Switches between a viewer screen and a gallery screen behind a full-screen fade. Each switch
 * fades the covering group in, swaps which object arrays are active, then fades it out, while the
 * viewer buttons and the home button fade in opposite directions. m_isHome tracks the screen, so
 * Escape quits from the viewer or returns to it from the gallery.
 */
using System.Collections;
using UnityEngine;

/**
 * Manage transitions between different screens
 */
public class TransitionManager : MonoBehaviour
{
    [SerializeField] private CanvasGroup m_fader;
    [SerializeField] private float m_FadeDuration;
    [SerializeField] private MainController m_controller;
    [SerializeField] private GameObject[] m_viewerComponents;

    [SerializeField] private CanvasGroup m_faderButtons;

    [SerializeField]
    private GameObject[] m_galleryComponents;
    [SerializeField] private CanvasGroup m_fader_homeButton;

    private bool m_isHome = true;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (m_isHome) {
                Application.Quit();
            } else {
                ShowViewer();
            }
        }
    }

    public void ShowGallery (int axisIndex)
    {
        StartCoroutine(DoShowGallery(axisIndex));
    }

    public void ShowViewer()
    {
        StartCoroutine(DoShowViewer());
    }

    void SetViewerState (bool visibility)
    {
        foreach (GameObject go in m_viewerComponents)
        {
            go.SetActive(visibility);
        }
    }

    void SetGalleryState (bool visibility)
    {
        foreach (GameObject go in m_galleryComponents)
        {
            go.SetActive(visibility);
        }
    }

    private IEnumerator DoShowGallery(int axisIndex)
    {
        m_faderButtons.interactable = false;
        yield return StartCoroutine(Show(m_fader, m_FadeDuration));
        SetViewerState(false);
        SetGalleryState(true);
        m_controller.GoToAxes(axisIndex);
        // Not yielded, so the 0.4 second button fade runs alongside the main fader's hide.
        StartCoroutine(Hide(m_faderButtons, 0.4f));
        yield return StartCoroutine(Hide(m_fader, m_FadeDuration));
        yield return StartCoroutine(Show(m_fader_homeButton, m_FadeDuration));
        m_fader_homeButton.interactable = true;
        // Cleared only after every fade has finished, so Escape pressed while the gallery is still
        // appearing quits the application.
        m_isHome = false;
    }

    private IEnumerator DoShowViewer()
    {
        // Set before any fade starts, so Escape pressed during this transition quits instead of
        // starting another viewer transition.
        m_isHome = true;
        yield return StartCoroutine(Hide(m_fader_homeButton, m_FadeDuration));
        m_fader_homeButton.interactable = false;
        yield return StartCoroutine(Show(m_fader, m_FadeDuration));
        SetGalleryState(false);
        SetViewerState(true);
        StartCoroutine(Show (m_faderButtons, 0.4f));
        yield return StartCoroutine(Hide(m_fader, m_FadeDuration));
        m_faderButtons.interactable = true;

    }


    private IEnumerator Show(CanvasGroup cg, float duration)
    {
        float start = Time.time;
        while ( Time.time <= start + duration )
        {
            // With a duration of 0.5 and 0.25 seconds elapsed, alpha is 0.5. The clamp keeps the
            // final frame's overshoot within 0 to 1.
            cg.alpha = Mathf.Clamp01((Time.time - start) / duration);
            yield return new WaitForEndOfFrame();
        }
        cg.alpha = 1;
    }

    private IEnumerator Hide(CanvasGroup cg, float duration)
    {
        float start = Time.time;
        
        while (Time.time <= start + duration)
        {
            cg.alpha = 1- Mathf.Clamp01((Time.time - start) / duration);
            yield return new WaitForEndOfFrame();
        }

        // Forces a fully hidden end state, because the last loop frame usually stops short of
        // zero.
        cg.alpha = 0;
    }
}
