/*
 * Fades the splash canvas group out after a one-second pause, then deactivates this object's first
 * child. Only after the fade does it subscribe to the registration manager's access event and call
 * its Init. A granted access then enables the tutorial animator.
 */
using System.Collections;
using UnityEngine;

public class SplashScreenManager : MonoBehaviour 
{
    /// <summary>
    /// This script manages the splash screen and the transition
    /// </summary>

    [SerializeField]
    private CanvasGroup m_Splash;

    [SerializeField]
    private Animator m_Tutorial;

    [SerializeField]
    RegistrationManager m_RegistrationManager;

    [SerializeField]
    private float m_FadingSpeed;

    void Start()
    {
        StartCoroutine(AutoHide());
    }

    private IEnumerator AutoHide()
    {
        float alphaValue = 1f;
       
        //let the user view for a small while the splash screen
        yield return new WaitForSeconds(1f);

        while (alphaValue>0)
        {
            // Alpha starts at 1, so a fading speed of 2 empties it in about half a second. The
            // loop stops once alpha reaches zero or below, so the last value set may be slightly
            // negative.
            alphaValue -= Time.deltaTime * m_FadingSpeed;
            m_Splash.alpha = alphaValue;
            yield return new WaitForEndOfFrame();
        }

        gameObject.transform.GetChild(0).gameObject.SetActive(false);

        m_RegistrationManager.onAccessGranted += AccessGrantedHandler;
        m_RegistrationManager.Init();
    }

    void AccessGrantedHandler()
    {
        StartCoroutine(ShowTutorial());
    }

    IEnumerator ShowTutorial()
    {
        Debug.Log("ABILITAZIONE");
        m_Tutorial.enabled = true;
        yield return new WaitForSeconds(0.2f);
    }

}
