/*
 * Tests the viewer: the camera's facing picks which plane fades in and names the axis label,
 * FadeObjectInOut handles fading on start, HeadRotator poses the head, and GSFUJsonHelper parses
 * arrays. Parallel runs are turned off for the assembly because the tests share static state such
 * as Host time, PlayerPrefs and Application.systemLanguage.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests
{
    public ViewerTests()
    {
        Host.Reset();
    }

    [Fact]
    public void TurningTheCameraFadesInThePlaneItFacesAndSetsTheLabel()
    {
        Scene scene = new Scene();
        Host.Seconds(1f);
        Assert.Equal("Coronal", scene.AxisLabel.text);
        // At start the coronal plane (index 1) is fully shown and the sagittal renderer (index 0)
        // is off.
        Assert.Equal(1f, scene.Planes[1].color.a);
        Assert.False(scene.Planes[0].enabled);

        // Facing the sagittal plane from behind counts as facing it.
        scene.Camera.transform.eulerAngles = new Vector3(0f, -80f, 0f);
        // After a yaw of -80 degrees and one second, the sagittal plane has fully faded in, and
        // the coronal plane has faded to 0 and been disabled.
        Host.Seconds(1f);
        Assert.Equal("Sagittal", scene.AxisLabel.text);
        Assert.True(scene.Planes[0].enabled);
        Assert.Equal(1f, scene.Planes[0].color.a);
        Assert.Equal(0f, scene.Planes[1].color.a);
        Assert.False(scene.Planes[1].enabled);

        // A pitch of 60 degrees faces the axial plane (index 2), and the sagittal plane is
        // disabled again.
        scene.Camera.transform.eulerAngles = new Vector3(60f, 0f, 0f);
        Host.Seconds(1f);
        Assert.Equal("Axial", scene.AxisLabel.text);
        Assert.False(scene.Planes[0].enabled);
        Assert.Equal(1f, scene.Planes[2].color.a);
    }

    [Fact]
    public void FadesOnStartEndWithFadeOutWinning()
    {
        SpriteRenderer fadingIn = FadingPlane(true, false);
        SpriteRenderer fadingBoth = FadingPlane(true, true);
        Host.Frames(1);
        // After one frame the alpha is only between 0.01 and 0.1, so the fade-in starts near zero
        // and grows over time.
        Assert.InRange(fadingIn.color.a, 0.01f, 0.1f);
        Host.Seconds(1f);
        Assert.Equal(1f, fadingIn.color.a);
        Assert.True(fadingIn.enabled);
        // With both flags set, the fade-out wins: alpha ends at 0 and the renderer is off.
        Assert.Equal(0f, fadingBoth.color.a);
        Assert.False(fadingBoth.enabled);
    }

    [Fact]
    public void HeadRotatorPosesTheHeadEveryFrame()
    {
        Scene scene = new Scene();
        Host.Frames(1);
        // The head is zeroed after the first frame. One more frame restores a yaw of 30 and a z
        // scale of 1.2, so the pose is applied every frame, not once.
        scene.Head.eulerAngles = new Vector3(0f, 0f, 0f);
        Host.Frames(1);
        Assert.Equal(30f, scene.Head.eulerAngles.y);
        Assert.Equal(1.2f, scene.Head.localScale.z);
    }

    [Fact]
    public void JsonArrayReadsATopLevelArray()
    {
        // A bare top-level array parses, and so does an empty one.
        Assert.Equal(new[] { 1, 2 }, GSFUJsonHelper.JsonArray<int>("[1, 2]"));
        Assert.Empty(GSFUJsonHelper.JsonArray<int>("[]"));
    }

    private static SpriteRenderer FadingPlane(bool fadeInOnStart, bool fadeOutOnStart)
    {
        GameObject plane = new GameObject("Plane");
        SpriteRenderer renderer = plane.AddComponent<SpriteRenderer>();
        FadeObjectInOut fader = plane.AddComponent<FadeObjectInOut>();
        // The fields are set by name before any frame runs. MAX_ALPHA 1 makes the fade-in target
        // fully opaque.
        Host.SetField(fader, "fadeInOnStart", fadeInOnStart);
        Host.SetField(fader, "fadeOutOnStart", fadeOutOnStart);
        Host.SetField(fader, "MAX_ALPHA", 1f);
        return renderer;
    }
}
