/*
 * Checks that StateGroup passes its index on to child state components, each clamping it to its
 * own list while the group clamps to its largest child. It also checks that StateGameObjectGroup
 * turns the old entry's object off before turning the new one on.
 */
using ALDERIX.State;
using ALDERIX.State.GameObjects;
using ALDERIX.State.UI;
using UnityEngine;
using Xunit;

public class StateGroupTests
{
    private static (StateGroup, StateImage, StateImage) MakeGroup()
    {
        StateImage small = StateElementTests.MakeImage(2), large = StateElementTests.MakeImage(3);
        StateGroup group = new GameObject("group").AddComponent<StateGroup>();
        group.States.Add(small);
        group.States.Add(large);
        return (group, small, large);
    }

    [Fact]
    public void ClampsToItsLargestChildAndEachChildToItsOwn()
    {
        var (group, small, large) = MakeGroup();
        // The group clamps 9 to 2, since the larger child has three presets. The two-preset child
        // clamps the same index to 1.
        group.State = 9;
        Assert.Equal((2, 1, 2), (group.State, small.State, large.State));
        Assert.Equal(0.1f, small.Target.color.r);
    }

    [Fact]
    public void SkipsAnUnchangedIndex()
    {
        var (group, small, large) = MakeGroup();
        group.State = 1;
        int changes = 0;
        group.StateChanged += _ => changes++;
        small.State = 0;
        // Setting the group's current index again does nothing, even after a child was changed
        // directly: small stays at 0 and no event fires.
        group.State = 1;
        Assert.Equal((0, 1, 0), (small.State, large.State, changes));
        group.State = 2;
        Assert.Equal((1, 2, 1), (small.State, large.State, changes));
    }

    [Fact]
    public void GameObjectGroupDeactivatesTheOldObjectBeforeActivatingTheNew()
    {
        GameObject shared = new GameObject("shared"), other = new GameObject("other"), outside = new GameObject("outside");
        var group = new GameObject("group").AddComponent<StateGameObjectGroup>();
        // shared fills indexes 0 and 1, so moving between them keeps the same object.
        foreach (GameObject go in new[] { shared, shared, other, outside })
            group.States.Add(new StateGameObjectGroupData { Name = go.name, GameObject = go });
        group.State = 1;
        Assert.True(shared.activeSelf);
        group.State = 2;
        // Going from 1 to 2 turns shared off and other on. outside is never selected and keeps the
        // active state it was created with.
        Assert.Equal((false, true, true), (shared.activeSelf, other.activeSelf, outside.activeSelf));
    }
}
