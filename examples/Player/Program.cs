/*
 * Drives the scene from standard input as a scripted session. One frame first wakes the objects
 * Scene built. Each line is then split into a verb and up to two arguments, Act applies it, one
 * more frame runs and Print writes the visible state. A line that Act cannot read is reported and
 * skips both the frame and the print. The loop ends at end of input or once Application.Quit has
 * been called.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: loads the scene, runs its frames at 30 a second and feeds it a user's
/// actions, one a line from standard input, printing after each what a person sees.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene();
        Host.Frames(1);
        Print(scene, "start");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // The two padding spaces make Split give three entries even for short lines: "click
            // register" yields "click", "register" and " ", which trims to an empty value. An
            // empty line gives an empty verb, which Act rejects.
            string[] words = (line.Trim() + "  ").Split(' ', 3);
            // Bad numbers, unknown verbs and a toggle index past the array's end all land in the
            // catch below.
            try
            {
                Act(scene, words[0], words[1], words[2].Trim());
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("cannot read: " + line);
                continue;
            }
            Host.Frames(1);
            Print(scene, line);
        }
        Console.WriteLine(Application.quitRequested ? "quit" : "end of input");
    }

    private static void Act(Scene scene, string verb, string what, string value)
    {
        // Only type, click and key keep their second word in the case label; other verbs take it
        // as an argument, so "toggle 1 off" matches "toggle " with what "1" and value "off".
        switch (verb + " " + (verb == "type" || verb == "click" || verb == "key" ? what : ""))
        {
            // Seconds become frames at 30 a second, so "wait 1.5" runs 45 frames.
            case "wait ": Host.Seconds(Number(what)); break;
            case "type email": scene.Email.text = value; break;
            case "type password": scene.Password.text = value; break;
            case "click register": scene.Registration.Register(); break;
            case "click axis": scene.Transitions.ShowGallery(int.Parse(value)); break;
            case "click home": scene.Transitions.ShowViewer(); break;
            // Any value but on turns the toggle off.
            case "toggle ": scene.Toggles[int.Parse(what)].SetStatus(value == "on"); break;
            case "look ": scene.Camera.transform.eulerAngles = new Vector3(Number(what), Number(value), 0f); break;
            case "drag ": scene.Drag(Number(what), Number(value), 1); break;
            case "key escape": Input.PressKey(KeyCode.Escape); break;
            default: throw new FormatException();
        }
    }

    private static void Print(Scene scene, string action)
    {
        Line("> {0}\n  t={1:0.00}s splash={2:0.00} form={3} checkmarks email={4} password={5} tutorial={6} labels=[{7}]",
            action, Time.time, scene.Splash.alpha, OnOff(scene.Form.activeSelf), OnOff(scene.EmailCheckmark.activeSelf),
            OnOff(scene.PasswordCheckmark.activeSelf), OnOff(scene.Tutorial.enabled), string.Join("|", scene.Labels.Select(label => label.text)));
        Line("  viewer={0} axis={1} planes S={2} C={3} A={4} head=({5},{6},{7}) scale={8}",
            OnOff(scene.Viewer.activeSelf), scene.AxisLabel.text, Alpha(scene.Planes[0]), Alpha(scene.Planes[1]), Alpha(scene.Planes[2]),
            scene.Head.eulerAngles.x, scene.Head.eulerAngles.y, scene.Head.eulerAngles.z, scene.Head.localScale.x);
        Line("  gallery={0} photo={1} slider={2:0.00} mask={3}", OnOff(scene.Gallery.activeSelf),
            scene.Photo.sprite == null ? "none" : scene.Photo.sprite.name, scene.Slider.value, scene.Camera.cullingMask);
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    private static void Line(string format, params object[] values)
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, format, values));
    }

    private static string OnOff(bool on)
    {
        return on ? "on" : "off";
    }

    private static string Alpha(SpriteRenderer plane)
    {
        return plane.enabled ? plane.color.a.ToString("0.00", CultureInfo.InvariantCulture) : "off";
    }
}
