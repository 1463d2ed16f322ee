// Uses ALDERIX.State as a Unity script would, on targets made here, and prints each switch.
using System;
using ALDERIX.State;
using ALDERIX.State.Component;
using ALDERIX.State.GameObjects;
using ALDERIX.State.UI;
using UnityEngine;
using UnityEngine.UI;

internal static class Program
{
    private static void Main()
    {
        // A StateImage with two presets, switched by index and by name.
        var button = new GameObject("Button");
        // The StateImage only changes this Image through its Target, so Target is set before any
        // preset is applied.
        Image image = button.AddComponent<Image>();
        StateImage imageState = button.AddComponent<StateImage>();
        imageState.Target = image;
        imageState.States.Add(new StateImageData { Name = "off", Color = new Color(0.5f, 0.5f, 0.5f), FillAmount = 0.25f });
        // Preset 1 adds a sprite and a fill amount above 1, where preset 0 sets no sprite; the
        // lines printed after each switch show which of these the StateImage writes to the Image.
        imageState.States.Add(new StateImageData { Name = "on", Color = new Color(0f, 1f, 0f), Sprite = new Sprite { name = "lit" }, FillAmount = 1.5f });
        imageState.StateChanged += Report;
        Switch("image.State = 1", () => imageState.State = 1, image);
        Switch("image.SetState(\"off\")", () => imageState.SetState("off"), image);
        // No preset has this name; the image line printed after it shows what the call leaves in
        // place.
        Switch("image.SetState(\"missing\")", () => imageState.SetState("missing"), image);

        // A StateGroup drives the image and a StateTransform with one index.
        StateTransform transformState = button.AddComponent<StateTransform>();
        transformState.Target = button.transform;
        transformState.States.Add(new StateTransformData { Name = "small", LocalRotation = Quaternion.identity, LocalScale = new Vector3(1f, 1f, 1f) });
        transformState.States.Add(new StateTransformData { Name = "big", LocalPosition = new Vector3(0f, 10f, 0f), LocalRotation = Quaternion.identity, LocalScale = new Vector3(2f, 2f, 1f) });
        StateGroup group = button.AddComponent<StateGroup>();
        // Both elements have presets only at indexes 0 and 1.
        group.States.Add(imageState);
        group.States.Add(transformState);
        group.StateChanged += Report;
        // Index 5 is past every preset of both grouped elements, so the printout shows how each
        // one treats an index that is out of range.
        Switch("group.State = 5", () => group.State = 5, image, button.transform);
        Switch("group.State = 0", () => group.State = 0, image, button.transform);

        // A StateGameObjectGroup shows one object at a time.
        var screens = new GameObject("Screens").AddComponent<StateGameObjectGroup>();
        foreach (string name in new[] { "Menu", "Game", "Pause" })
        {
            var screen = new GameObject(name);
            // Only Menu starts active, so the printout shows the change when State moves to 1
            // (Game) and then to 2 (Pause).
            screen.SetActive(name == "Menu");
            screens.States.Add(new StateGameObjectGroupData { Name = name, GameObject = screen });
        }
        screens.StateChanged += Report;
        for (int i = 1; i <= 2; i++)
        {
            Console.WriteLine("screens.State = " + i);
            screens.State = i;
            // This lists every screen's activeSelf, so an object that is left on as well as the
            // one switched on shows up.
            Console.WriteLine("  active: " + string.Join(", ", screens.States.ConvertAll(s => s.Name + "=" + s.GameObject.activeSelf)));
        }

        // TakeTargetToState captures the image's current values into preset "on".
        image.color = new Color(1f, 0f, 0f);
        image.fillAmount = 0.5f;
        // The image's colour and fill are changed first so that the values taken into preset 1
        // differ from the ones it was built with. Switching to 0 and then back to "on" shows
        // whether the taken values are the ones applied.
        imageState.TakeTargetToState(1);
        Console.WriteLine("took the image into preset \"on\"");
        Switch("image.State = 0", () => imageState.State = 0, image);
        Switch("image.SetState(\"on\")", () => imageState.SetState("on"), image);
    }

    private static void Report(StateElementBase element)
    {
        // Prints the element type, the object it sits on, the new index and that index's name for
        // every StateChanged subscriber.
        Console.WriteLine($"  StateChanged: {element.GetType().Name} on {element.gameObject.name} -> {element.State} ({element.StateName})");
    }

    /// <summary>
    /// Prints the label, runs the switch, then prints the image and, only when a transform is
    /// passed, its local position and scale.
    /// </summary>
    private static void Switch(string what, Action action, Image image, Transform transform = null)
    {
        Console.WriteLine(what);
        action();
        // A missing sprite prints as "none" instead of an empty name.
        Console.WriteLine($"  image: color {image.color}, sprite {image.sprite?.name ?? "none"}, fillAmount {image.fillAmount}");
        if (transform != null) Console.WriteLine($"  transform: position {transform.localPosition}, scale {transform.localScale}");
    }
}
