/*
 * Tests the gallery and the description toggles. Each test builds a Scene, advances Host time, and
 * checks the viewer and gallery objects, the photo sprite's name, the quit request and the
 * camera's culling mask.
 */
using UnityEngine;
using Xunit;

public class GalleryTests
{
    public GalleryTests()
    {
        Host.Reset();
    }

    [Fact]
    public void ShowGalleryShowsTheAxisPhotosAndAOneFingerDragStepsThem()
    {
        Scene scene = InGallery(1);
        Assert.False(scene.Viewer.activeSelf);
        Assert.True(scene.Gallery.activeSelf);
        Assert.Equal("coronal 0", scene.Photo.sprite.name);

        // A screen step is 1080 / 7 = 154 pixels.
        scene.Drag(100f, 420f, 2);
        // A two-finger drag leaves the photo unchanged.
        Assert.Equal("coronal 0", scene.Photo.sprite.name);
        // A one-finger drag of 320 pixels is two whole steps of 154 pixels, so the photo moves
        // from index 0 to 2.
        scene.Drag(100f, 420f, 1);
        Assert.Equal("coronal 2", scene.Photo.sprite.name);
    }

    [Fact]
    public void TheBackKeyReturnsFromTheGalleryAndQuitsFromTheViewer()
    {
        Scene scene = InGallery(0);
        // In the gallery, Escape returns to the viewer after 1.5 seconds without quitting. In the
        // viewer, Escape requests a quit within one frame.
        Input.PressKey(KeyCode.Escape);
        Host.Seconds(1.5f);
        Assert.True(scene.Viewer.activeSelf);
        Assert.False(scene.Gallery.activeSelf);
        Assert.False(Application.quitRequested);

        Input.PressKey(KeyCode.Escape);
        Host.Frames(1);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void DescriptionTogglesShowTheToggleLayersWhileAnyIsOn()
    {
        Scene scene = new Scene();
        Host.Frames(1);
        // Mask 1 is layer 0 alone. 257 = 1 + 256 also includes layer 8.
        Assert.Equal(1, scene.Camera.cullingMask);
        scene.Toggles[0].SetStatus(true);
        Assert.Equal(257, scene.Camera.cullingMask);
        // Turning the second on turns the first off; one is still on.
        scene.Toggles[1].SetStatus(true);
        Assert.Equal(257, scene.Camera.cullingMask);
        // Turning off the only toggle that is on leaves none on, so layer 8 is removed again.
        scene.Toggles[1].SetStatus(false);
        Assert.Equal(1, scene.Camera.cullingMask);
    }

    /// <summary>
    /// Lets one frame pass before ShowGallery, then 1.5 seconds so the gallery is showing when the
    /// caller checks it.
    /// </summary>
    private static Scene InGallery(int axisIndex)
    {
        Scene scene = new Scene();
        Host.Frames(1);
        scene.Transitions.ShowGallery(axisIndex);
        Host.Seconds(1.5f);
        return scene;
    }
}
