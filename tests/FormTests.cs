/*
 * Tests the registration flow by building a Scene and advancing the Host clock. They cover the
 * splash fading into the form, the checkmarks that validate each field, saving email and password
 * to PlayerPrefs, skipping the form when a record is already stored, and the localized labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FormTests
{
    public FormTests()
    {
        // xUnit builds a new FormTests for each Fact, so Host.Reset runs before every test.
        Host.Reset();
    }

    [Fact]
    public void SplashFadesToTheFormAndRegisteringShowsTheTutorial()
    {
        Scene scene = new Scene();
        // At 1 second the splash is still fully opaque. At 1.6 seconds it has faded out and given
        // way to the form.
        Host.Seconds(1f);
        Assert.Equal(1f, scene.Splash.alpha);
        Assert.False(scene.Form.activeSelf);

        Host.Seconds(0.6f);
        Assert.True(scene.Splash.alpha <= 0f);
        Assert.False(scene.Splash.gameObject.activeSelf);
        Assert.True(scene.Form.activeSelf);

        // The stub InputField fires onValueChanged on each text change, so the checkmarks update
        // before Register is called.
        scene.Email.text = "a@b.cd";
        scene.Password.text = "secret";
        Assert.True(scene.EmailCheckmark.activeSelf);
        Assert.True(scene.PasswordCheckmark.activeSelf);
        scene.Registration.Register();
        Assert.False(scene.Form.activeSelf);
        Assert.True(scene.Tutorial.enabled);
        Assert.Equal("a@b.cd", PlayerPrefs.GetString("email"));
        Assert.Equal("secret", PlayerPrefs.GetString("password"));
    }

    [Fact]
    public void AnInvalidFieldKeepsTheFormAndStoresNothing()
    {
        Scene scene = new Scene();
        Host.Seconds(2f);
        scene.Email.text = "a@b";
        scene.Password.text = "secret";
        scene.Registration.Register();
        Assert.False(scene.EmailCheckmark.activeSelf);

        scene.Email.text = "a@b.cd";
        // An empty password fails even though the email now passes, so Register must keep the
        // form, leave the tutorial off and store no key.
        scene.Password.text = "";
        scene.Registration.Register();
        Assert.True(scene.EmailCheckmark.activeSelf);
        Assert.False(scene.PasswordCheckmark.activeSelf);
        Assert.True(scene.Form.activeSelf);
        Assert.False(scene.Tutorial.enabled);
        Assert.False(PlayerPrefs.HasKey("email"));
    }

    [Fact]
    public void AStoredRecordGrantsAccessWithoutTheForm()
    {
        // These are stored before the Scene is built, so after the splash the flow goes straight
        // to the tutorial.
        PlayerPrefs.SetString("email", "a@b.cd");
        PlayerPrefs.SetString("password", "secret");
        Scene scene = new Scene();
        Host.Seconds(2f);
        Assert.False(scene.Form.activeSelf);
        Assert.True(scene.Tutorial.enabled);
    }

    [Fact]
    public void LabelsShowTheSystemLanguageInTheirCase()
    {
        // The language is set before the Scene is built. The first label is expected in capitals
        // and the second in sentence case, so each keeps its own case while taking the Italian
        // text.
        Application.systemLanguage = SystemLanguage.Italian;
        Scene scene = new Scene();
        Host.Seconds(2f);
        Assert.Equal(new[] { "REGISTRAZIONE", "Indirizzo email" }, scene.Labels.Take(2).Select(label => label.text));
    }

    [Fact]
    public void AMissingLanguageFallsBackToEnglishAndAMissingKeyShowsTheKey()
    {
        // This runs without a Scene. An unknown language falls back to English, and an unknown key
        // returns the key itself.
        LocalizationService.ChangeLanguage("Unknown");
        Assert.Equal("Register", LocalizationService.GetText("register"));
        Assert.Equal("no_such_key", LocalizationService.GetText("no_such_key"));
    }
}
