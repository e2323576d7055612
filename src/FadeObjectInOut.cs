/*
 * Fades the alpha of this object's sprite in or out over a set time, clamped between MIN_ALPHA and
 * MAX_ALPHA. Start captures the sprite and its colour, which FadeIn and FadeOut need. Each call
 * stops any running fade and starts one coroutine, whose time sign picks the direction. The sprite
 * is disabled after fading out.
 */
using UnityEngine;
using System.Collections;

public class FadeObjectInOut : MonoBehaviour {

    [Header("Fade Time")]
    [SerializeField] private float fadeTime = 0.5f;
    [Header("Start Action")]
    [SerializeField] private bool fadeInOnStart;
    /// <summary>
    /// If both start options are set, the fade out stops the fade in at once.
    /// </summary>
    [SerializeField] private bool fadeOutOnStart;
    [Header("Alpha value")]
    [SerializeField] private float MIN_ALPHA;
    [SerializeField] private float MAX_ALPHA;

    private bool isInitialFadeSequence;
    private Color custom_color;
    private SpriteRenderer spriteRnd;

    void Start()
    {
        spriteRnd = GetComponent<SpriteRenderer>();
        custom_color = spriteRnd.color;

        if (fadeInOnStart)
        {
            isInitialFadeSequence = true;
            FadeIn(fadeTime);
        }

        if (fadeOutOnStart)
        {
            FadeOut(fadeTime);
        }
    }

    private float MaxAlpha()
    {
        return Mathf.Max(0f, spriteRnd.color.a);
    }

    public void FadeIn()
    {
        FadeIn(fadeTime);
    }

    public void FadeOut()
    {
        FadeOut(fadeTime);
    }

    private void FadeIn(float newFadeTime)
    {
        StopAllCoroutines();
        StartCoroutine("FadeSequence", newFadeTime);
    }

    private void FadeOut(float newFadeTime)
    {
        StopAllCoroutines();
        StartCoroutine("FadeSequence", -newFadeTime);
    }

    private IEnumerator FadeSequence(float fadeTime)
    {
        //set the conditions for fadeout
        bool fadingOut = 1f / fadeTime < 0f; // the sign of the value fadeTime, -0 included
        // With fadeTime 0.5, alpha moves by 2 per second, about 0.033 per frame at 60 frames per
        // second.
        float fadeSpeed = 1f / fadeTime;
        spriteRnd.enabled = true;
        // Starting from the current alpha lets a reversed fade continue where the stopped one left
        // off.
        float alphaValue = MaxAlpha(); // starting value

        //Starting value for the fade in
        if (isInitialFadeSequence && !fadingOut)
        {
            alphaValue = MIN_ALPHA;
            isInitialFadeSequence = false;
        }

        // Start the visual fade in/out. Then loop ends.
        while ((alphaValue >= MIN_ALPHA && fadingOut) || (alphaValue <= MAX_ALPHA && !fadingOut))
        {
            alphaValue += Time.deltaTime * fadeSpeed;
            Color newColor = custom_color;
            // Alpha never exceeds the starting colour's alpha.
            newColor.a = Mathf.Min(newColor.a, alphaValue);
            newColor.a = Mathf.Clamp(newColor.a, MIN_ALPHA, MAX_ALPHA);
            spriteRnd.color = newColor;
            yield return null; // waits until the next frame to continue
        }

        // disable when faded out
        if (fadingOut)
        {
            spriteRnd.enabled = false;
        }
    }
}
