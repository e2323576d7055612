using System;
using UnityEngine;
using UnityEngine.UI;

public class SliderController : MonoBehaviour
{
    [SerializeField]
    int m_MaxAllowedStepOnScreen;   // how many slider steps fit across the width of the screen

    [SerializeField] private Slider m_Slider;

    float m_MaxNumPhoto;
    float m_SingleStepValueOnSlider;
    float m_SingleStepValueOnScreen;

    // this signal has to be enabled only if the mouse has entered in the canvas of the scrollbar
    bool m_SlideIsEnabled;
    int m_StepIncrease;
    float m_StartPosX;
    float m_StartSliderValue;
    public event Action<int> onSelectPhoto;

    private void Awake()
    {
        // Integer division of two ints: with width 1080 and 7 steps this gives 154, not 154.28,
        // before the result is stored as a float.
        m_SingleStepValueOnScreen = Screen.width / m_MaxAllowedStepOnScreen;
       
        m_Slider.onValueChanged.AddListener((a) =>
        {
            // this is the main event, all listeners have to added here
            HandleSliderValueChanged();
		});
    }

    public void HandleOnPointerEnter()
    {
        // enable slide only if the user is using only one finger 
        if (Input.touchCount == 1)
            m_SlideIsEnabled = true;
    }

    public void HandleOnPointerExit()
    {
        //To disable the slide easily, due to the fact we cannot didn't find
        //the way to disenable the script when the pointer exit from the slider area
        m_SlideIsEnabled = false;
    }

    private void Update()
    {
        //we have to point the start position x when we starts to slide with finger on canvas
        if ((Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
            m_StartSliderValue = m_Slider.value;
            m_StartPosX = Input.touchCount > 0 ? Input.touches[0].position.x : Input.mousePosition.x;
        }

        // while you're sliding with the finger on the canvas
        if (m_SlideIsEnabled)
        {
            if (Input.touchCount > 0 || Input.GetMouseButton(0))
            {
                float currentPosX = Input.touchCount > 0 ? Input.touches[0].position.x : Input.mousePosition.x;

                // we save the restult of multiplication directly inside the int
                m_StepIncrease = (int)((currentPosX - m_StartPosX) / m_SingleStepValueOnScreen);

                // The slider moves in whole steps relative to where the drag started. With 5
                // photos one step is 0.25, so a drag of two screen steps from 0 sets 0.5.
                m_Slider.value = m_StartSliderValue + (m_StepIncrease * m_SingleStepValueOnSlider);
            }
        }
    }

    /// <summary>
    /// Must run before sliding, since the slider step is only set here. With one photo this divides
    /// by zero, giving an infinite step.
    /// </summary>
    public void Init(int maxNumPhoto)
    {
        // m_MaxNumPhoto is the number of photos the slider steps through
       m_MaxNumPhoto = maxNumPhoto;

        // if we have two photos, we have only one step, so to change between them the 
        //number of step has to be one and not two
        m_SingleStepValueOnSlider = 1f/ (m_MaxNumPhoto-1);

        m_Slider.value = 0f;
        // Raises the photo event once for photo 0, even if the slider value was already 0.
        HandleSliderValueChanged();
    }

    /// <summary>
    /// Turns the slider value back into a photo index; rounding absorbs float error, so 0.7499 over
    /// 0.25 still gives 3.
    /// </summary>
    void HandleSliderValueChanged()
    {
        if (null != onSelectPhoto)
        {
            // we transformate the value of slider in incresing offset (float)
            float offset = m_Slider.value / m_SingleStepValueOnSlider;

            // to understand perfectly this step, you can print the value of the int
            //and the matching value of float
            onSelectPhoto(Mathf.RoundToInt(offset));
        }
    } 
}
