/*
 * Builds every object in code before any frame runs, so the host's first frame wakes them all,
 * except those under an inactive parent (the form's and the gallery's), which wake when activated
 * later. Each object comes from Empty or Add, and Set fills the scripts' private serialized fields
 * by name through reflection. For that reason every object a field points to is created before the
 * Set that names it. The public fields let the program drive and read the scene, and Drag plays a
 * touch gesture over two frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene, built in code as Unity loads it: one of each script, wired and filled as the
/// inspector would. Frames run it once built.
/// </summary>
public class Scene
{
    public Camera Camera;
    public CanvasGroup Splash;
    public Animator Tutorial;
    public RegistrationManager Registration;
    public GameObject Form;
    public InputField Email, Password;
    public GameObject EmailCheckmark, PasswordCheckmark;
    /// <summary>
    /// The form's four localized texts in order: title, email label, password label, register
    /// button; Print joins them with |.
    /// </summary>
    public Text[] Labels;
    public GameObject Viewer;
    public Transform Head;
    // sagittal, coronal, axial
    public SpriteRenderer[] Planes;
    public Text AxisLabel;
    public DescriptionToggle[] Toggles;
    public TransitionManager Transitions;
    public GameObject Gallery;
    public SliderController SliderController;
    public Slider Slider;
    public Image Photo;

    public Scene()
    {
        Camera = Add<Camera>("Main Camera", null);
        CameraLayerManager layers = Camera.gameObject.AddComponent<CameraLayerManager>();
        // Default mask 1 shows layer 0 only; the toggle mask 1 | 1 << 8 = 257 adds layer 8.
        Set(layers, "m_DefaultMask", (LayerMask)1, "m_TogglestMask", (LayerMask)(1 | 1 << 8));
        Add<LocalizationDaemon>("Localization", null);

        // The splash image is the splash screen's first child.
        SplashScreenManager splash = Add<SplashScreenManager>("Splash Screen", null);
        Splash = Add<CanvasGroup>("Splash", splash.transform);
        Tutorial = Add<Animator>("Tutorial", null);
        Tutorial.enabled = false;
        Registration = Add<RegistrationManager>("Registration", null);
        Set(splash, "m_Splash", Splash, "m_Tutorial", Tutorial, "m_RegistrationManager", Registration, "m_FadingSpeed", 2f);

        Form = Empty("Form", null);
        // Hidden at start, so its labels and fields sleep through the first frame;
        // RegistrationManager.Init activates it only when some field's key is missing from
        // PlayerPrefs.
        Form.SetActive(false);
        Labels = new Text[] { Label("Title", "registration_title", 2), Label("Email Label", "email", 0), Label("Password Label", "password", 0), Label("Register Button", "register", 0) };
        Email = Add<InputField>("Email", Form.transform);
        EmailCheckmark = Empty("Email Checkmark", Form.transform);
        EmailCheckmark.SetActive(false);
        Password = Add<InputField>("Password", Form.transform);
        PasswordCheckmark = Empty("Password Checkmark", Form.transform);
        PasswordCheckmark.SetActive(false);
        // Email is checked against the mail pattern and Password only for being non-empty; the
        // names email and password are the PlayerPrefs keys that Register writes and Init looks
        // for.
        Set(Registration, "m_Form", Form, "m_Fields", new InputFieldMatch[] { Match(Email, "email", EmailCheckmark, true), Match(Password, "password", PasswordCheckmark, false) });

        Viewer = Empty("Viewer", null);
        Head = Empty("Head", Viewer.transform).transform;
        Set(Add<HeadRotator>("Head Rotator", null), "m_head", Head, "Y_angle", 30f, "scale", 1.2f);
        // By Transform.forward these angles face the planes along x (1,0,0), z (0,0,1) and y
        // (0,1,0); Plane needs Viewer to exist already.
        Planes = new SpriteRenderer[] { Plane("Sagittal Plane", 0f, 90f), Plane("Coronal Plane", 0f, 0f), Plane("Axial Plane", -90f, 0f) };
        AxisLabel = Add<Text>("Axis Label", Viewer.transform);
        Set(Viewer.AddComponent<AxisVisualizer>(), "m_sagittalPlane", Planes[0], "m_coronalPlane", Planes[1], "m_axialPlane", Planes[2], "m_Camera", Camera,
            "m_axisLabel", AxisLabel, "m_sagittal_label", "Sagittal", "m_coronal_label", "Coronal", "m_axial_label", "Axial", "angle_offset", 45f);
        ToggleGroup group = Add<ToggleGroup>("Descriptions", Viewer.transform);
        Toggles = new DescriptionToggle[] { Description("Description 0", group), Description("Description 1", group) };
        CanvasGroup buttons = Add<CanvasGroup>("Axis Buttons", Viewer.transform);

        Gallery = Empty("Gallery", null);
        // Inactive at start, so its SliderController is not woken by the first frame but when the
        // gallery is later activated.
        Gallery.SetActive(false);
        Slider = Add<Slider>("Slider", Gallery.transform);
        SliderController = Slider.gameObject.AddComponent<SliderController>();
        Set(SliderController, "m_MaxAllowedStepOnScreen", 7, "m_Slider", Slider);
        Photo = Add<Image>("Photo", Gallery.transform);
        MainController controller = Add<MainController>("Main Controller", null);
        // The three AxisPhotos follow MainController's index order: 0 sagittal, 1 coronal, 2
        // axial.
        Set(controller, "m_SliderController", SliderController, "m_Photo", Photo, "m_AxisPhotos", new AxisPhotos[] { Photos("sagittal"), Photos("coronal"), Photos("axial") },
            "m_CameraLayerManager", layers, "m_DescriptionToggles", Toggles);

        CanvasGroup home = Add<CanvasGroup>("Home Button", null);
        // The home button starts invisible and not interactable, and the fader below starts fully
        // transparent.
        home.alpha = 0f;
        home.interactable = false;
        CanvasGroup fader = Add<CanvasGroup>("Fader", null);
        fader.alpha = 0f;
        Transitions = Add<TransitionManager>("Transitions", null);
        Set(Transitions, "m_fader", fader, "m_FadeDuration", 0.3f, "m_controller", controller, "m_viewerComponents", new GameObject[] { Viewer },
            "m_faderButtons", buttons, "m_galleryComponents", new GameObject[] { Gallery }, "m_fader_homeButton", home);
    }

    /// <summary>Fingers down on the slider and moved, with the slider's pointer enter and exit.</summary>
    public void Drag(float fromX, float toX, int fingers)
    {
        // Each finger starts at fromX with y 0 and, when none were down, in phase Began; the
        // pointer enter comes before the first frame sees them.
        Input.SetTouches(Enumerable.Repeat(new Vector2(fromX, 0f), fingers).ToArray());
        SliderController.HandleOnPointerEnter();
        Host.Frames(1);
        // After a frame the touches read Stationary; setting the same count again makes each one
        // Moved, now at toX.
        Input.SetTouches(Enumerable.Repeat(new Vector2(toX, 0f), fingers).ToArray());
        Host.Frames(1);
        // All fingers lift and the pointer exits with no frame between; the caller's next frame
        // sees no touches.
        Input.SetTouches();
        SliderController.HandleOnPointerExit();
    }

    /// <summary>Fills fields given as name and value pairs.</summary>
    private static void Set(object target, params object[] fields)
    {
        // Arguments alternate field name and value, one field per pair.
        for (int i = 0; i < fields.Length; i += 2)
            Host.SetField(target, (string)fields[i], fields[i + 1]);
    }

    private static GameObject Empty(string name, Transform parent)
    {
        GameObject gameObject = new GameObject(name);
        // A null parent leaves the object at the scene's root.
        gameObject.transform.SetParent(parent);
        return gameObject;
    }

    private static T Add<T>(string name, Transform parent) where T : Component
    {
        return Empty(name, parent).AddComponent<T>();
    }

    private Text Label(string name, string key, int textCase)
    {
        LocalizedText label = Add<LocalizedText>(name, Form.transform);
        Set(label, "m_TextKey", key, "m_TextCase", textCase);
        return label.GetComponent<Text>();
    }

    private static InputFieldMatch Match(InputField field, string record, GameObject checkmark, bool isMail)
    {
        InputFieldMatch match = new InputFieldMatch();
        Set(match, "m_InputField", field, "m_TableFieldName", record, "m_ValidCheckmark", checkmark, "m_IsMail", isMail);
        return match;
    }

    private SpriteRenderer Plane(string name, float x, float y)
    {
        SpriteRenderer plane = Add<SpriteRenderer>(name, Viewer.transform);
        plane.transform.eulerAngles = new Vector3(x, y, 0f);
        Set(plane.gameObject.AddComponent<FadeObjectInOut>(), "MAX_ALPHA", 1f);
        return plane;
    }

    private static DescriptionToggle Description(string name, ToggleGroup group)
    {
        Toggle toggle = Add<Toggle>(name, group.transform);
        // Each toggle sits under the group's object and is also registered in the group itself.
        toggle.group = group;
        return toggle.gameObject.AddComponent<DescriptionToggle>();
    }

    /// <summary>Blank placeholders named after their axis and index.</summary>
    private static AxisPhotos Photos(string axis)
    {
        // Five blank sprites per axis, named like "coronal 3", the name Print shows after photo=.
        Sprite[] sprites = new Sprite[5];
        for (int i = 0; i < sprites.Length; i++)
            sprites[i] = new Sprite { name = axis + " " + i };
        AxisPhotos photos = new AxisPhotos();
        Set(photos, "m_Photos", sprites);
        return photos;
    }
}
