/*
 * Checks the Points component on the small game: modifiers built from line descriptions, comparers
 * used to choose the next line, and the status state picked from thresholds. The field initializer
 * starts a fresh game for each test, and Dispose quits it.
 */
using System;
using System.Linq;
using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Property;
using ALDERIX.Ecs.Value.Comparer;
using ALDERIX.Ecs.Value.Operator;
using Fog.Model.Lines.Component;
using Fog.Model.Player;
using Fog.Model.Player.Components;
using Xunit;

public class PointsTests : IDisposable
{
    public void Dispose() => FogGame.Quit();

    /// <summary>
    /// xUnit constructs the class once per test, so every test starts with good at 2.
    /// </summary>
    private readonly IManager m_manager = FogGame.Start(FogGame.Small);

    private Points Points
    {
        get { return m_manager.Player().Components.Get<Points>(); }
    }

    private Property<float> Good
    {
        get { return Points.Properties.Get<Property<float>>("good"); }
    }

    [Fact]
    public void ModifiersApplyEveryOperatorAndPointsNeverGoBelowZero()
    {
        Player player = m_manager.Player();
        // Each step applies to the previous result: 2+4=6, 6−1=5, 5×2=10, 10÷4=2.5, set 7, then
        // 7−9 and set −1 are both held at 0.
        var steps = new (ValueOperatorType op, float value, float expected)[]
        {
            (ValueOperatorType.Add, 4, 6), (ValueOperatorType.Subtract, 1, 5), (ValueOperatorType.Multiply, 2, 10),
            (ValueOperatorType.Divide, 4, 2.5f), (ValueOperatorType.Set, 7, 7), (ValueOperatorType.Subtract, 9, 0), (ValueOperatorType.Set, -1, 0)
        };

        foreach (var step in steps)
        {
            new LinePointsModifyDescription { Name = "good", Operator = step.op, Value = step.value }.GetModifier().Apply(player);
            Assert.Equal(step.expected, Good.Value);
        }

        new LinePointsSetDescription { Name = "good", Value = 3 }.GetModifier().Apply(player);
        // Setting bad to −2 is held at 0 as well.
        new LinePointsSetDescription { Name = "bad", Value = -2 }.GetModifier().Apply(player);
        Assert.Equal((3f, 0f), (Good.Value, Points.Properties.Get<Property<float>>("bad").Value));
    }

    [Fact]
    public void ComparersCompareThePointsWithEveryComparerType()
    {
        // Good is 2: each comparer against 1, 2 and 3.
        string results = string.Join(" ", Enum.GetValues<ValueComparerType>().Select(comparer => string.Concat(new[] { 1f, 2f, 3f }.Select(value =>
            new LineNextByPointCompareDescription { Name = "good", Comparer = comparer, Value = value }.GetComparer().Compare(m_manager.Player()) ? "+" : "-"))));

        // One group per comparer in enum order, and within each group the results for 1, 2 and 3.
        // For example, "-+-" is true only at 2, where good equals the value.
        Assert.Equal("-+- +-+ --+ -++ +-- ++-", results);
    }

    [Fact]
    public void StatusStateIsTheHighestReachedThresholdAndNullWhenNoneIs()
    {
        // A good of 2 reaches only the threshold of "a" (1), not that of "b" (3), even though "b"
        // is listed first.
        Assert.Equal(("a", 2f), (Points.First.State.Value?.Id, Points.First.Value));

        // 3 and 7 give "b", 1 gives "a", and 0.5 is below every threshold, so the state is null.
        foreach (var (value, state) in new[] { (3f, "b"), (7f, "b"), (1f, "a"), (0.5f, null) })
        {
            Good.Value = value;
            Assert.Equal((state, value), (Points.First.State.Value?.Id, Points.First.Value));
        }

        // A "first" property mirrors the status value, ending at 0.5.
        Assert.Equal(0.5f, Points.Properties.Get<Property<float>>("first").Value);
    }
}
