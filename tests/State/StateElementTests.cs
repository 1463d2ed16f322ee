/*
 * Checks the state components, each of which holds a list of presets and a current index. Setting
 * the index clamps it to the list and applies that preset to the target. A name selects by preset
 * name, and StateChanged reports each assignment. TakeTargetToState does the reverse, copying the
 * target's current values into a preset, here for an Image, a RectTransform and a GameObject.
 */
using System.Collections.Generic;
using ALDERIX.State;
using ALDERIX.State.GameObjects;
using ALDERIX.State.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StateElementTests
{
    // A StateImage on its own Image with presets named s0, s1, ... and red = index / 10.
    internal static StateImage MakeImage(int presets)
    {
        var go = new GameObject("image");
        StateImage state = go.AddComponent<StateImage>();
        state.Target = go.AddComponent<Image>();
        for (int i = 0; i < presets; i++)
            state.States.Add(new StateImageData { Name = "s" + i, Color = new Color(i / 10f, 0f, 0f), FillAmount = 2f });
        return state;
    }

    [Fact]
    public void SwitchesByIndexAndNameApplyingThePreset()
    {
        StateImage state = MakeImage(3);
        state.State = 2;
        Assert.Equal(0.2f, state.Target.color.r);
        // Unity's Image clamps fillAmount to 0..1, so the preset's 2 reads back as 1.
        Assert.Equal(1f, state.Target.fillAmount);
        state.SetState("s1");
        Assert.Equal((1, "s1", 0.1f), (state.State, state.StateName, state.Target.color.r));
    }

    [Theory]
    [InlineData(7, 2)]
    [InlineData(-1, 0)]
    public void OutOfRangeIndexClampsToTheEnds(int index, int expected)
    {
        StateImage state = MakeImage(3);
        state.State = 1;
        // With three presets, 7 clamps to 2 and −1 clamps to 0. The colour check at 448 shows the
        // clamped preset was applied.
        state.State = index;
        Assert.Equal(expected, state.State);
        Assert.Equal(expected / 10f, state.Target.color.r);
    }

    [Fact]
    public void UnknownNameOrEmptyListChangesNothing()
    {
        StateImage state = MakeImage(2);
        state.State = 1;
        int changes = 0;
        state.StateChanged += _ => changes++;
        // An unknown name leaves index 1 in place and raises no event.
        state.SetState("missing");
        StateImage empty = MakeImage(0);
        empty.StateChanged += _ => changes++;
        // With an empty list, any index leaves State at 0, StateName empty and the Image's colour
        // at its default white.
        empty.State = 3;
        empty.State = -1;
        // An empty game-object group accepts −1 without throwing.
        new GameObject("none").AddComponent<StateGameObjectGroup>().State = -1;
        empty.SetState("s0");
        Assert.Equal((1, 0.1f), (state.State, state.Target.color.r));
        Assert.Equal((0, "", Color.white), (empty.State, empty.StateName, empty.Target.color));
        // None of these calls raised StateChanged.
        Assert.Equal(0, changes);
    }

    [Fact]
    public void StateChangedOnEveryAssignmentAndReapplies()
    {
        StateImage state = MakeImage(2);
        var seen = new List<int>();
        state.StateChanged += e => seen.Add(e.State);
        state.State = 1;
        state.Target.color = Color.white;
        // Setting the same index again still fires StateChanged and reapplies the preset,
        // overwriting the white set just before.
        state.State = 1;
        Assert.Equal(new[] { 1, 1 }, seen);
        Assert.Equal(0.1f, state.Target.color.r);
    }

    [Fact]
    public void TakeThenApplyRestoresCapturedValues()
    {
        StateImage image = MakeImage(1);
        image.Target.color = new Color(0f, 0f, 1f);
        image.Target.fillAmount = 0.3f;
        // Copies the Image's current colour and fill into preset 0, so applying it later restores
        // them.
        image.TakeTargetToState(0);
        image.Target.color = Color.white;
        image.Target.fillAmount = 1f;
        image.ApplyStateToTarget(0);
        Assert.Equal((new Color(0f, 0f, 1f), 0.3f), (image.Target.color, image.Target.fillAmount));

        var go = new GameObject("rect");
        var rect = go.AddComponent<RectTransform>();
        var rectState = go.AddComponent<StateRectTransform>();
        rectState.Target = rect;
        rectState.States.Add(new StateRectTransformData());
        rect.anchoredPosition = new Vector2(3f, 4f);
        rect.localScale = new Vector3(2f, 2f, 2f);
        rectState.TakeTargetToState(0);
        rect.anchoredPosition = default;
        rect.localScale = default;
        // Assigning State applies the captured preset in the same way ApplyStateToTarget does.
        rectState.State = 0;
        Assert.Equal((new Vector2(3f, 4f), new Vector3(2f, 2f, 2f)), (rect.anchoredPosition, rect.localScale));

        var objState = go.AddComponent<StateGameObject>();
        objState.Target = go;
        objState.States.Add(new StateGameObjectData());
        go.SetActive(false);
        go.layer = 5;
        objState.TakeTargetToState(0);
        go.SetActive(true);
        go.layer = 0;
        objState.State = 0;
        // The tag is captured along with active state and layer, here the default "Untagged".
        Assert.Equal((false, 5, "Untagged"), (go.activeSelf, go.layer, go.tag));
    }
}
