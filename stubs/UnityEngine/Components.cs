// Stands in for the Unity engine: the built-in components that the scripts use.
using System.Linq;

namespace UnityEngine;

public sealed class Camera : Behaviour
{
    public int cullingMask { get; set; } = -1;
    // The first camera of the scene.
    public static Camera main => Host.s_Objects.Select(gameObject => gameObject.GetComponent<Camera>()).FirstOrDefault(camera => camera != null);
}

public sealed class SpriteRenderer : Behaviour
{
    public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
}

public sealed class CanvasGroup : Behaviour
{
    public float alpha { get; set; } = 1f;
    public bool interactable { get; set; } = true;
}

public sealed class Animator : Behaviour { }

// Blank: it carries only its name.
public sealed class Sprite : Object { }
