using System;
using System.Collections;
using System.Collections.Generic;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Game;
using ALDERIX.Core.Manager;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;
using ALDERIX.UI.Component;
using ALDERIX.Unity.Coroutine;
using ALDERIX.Unity.Initialize;
using ALDERIX.Unity.View;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is static: tests must not step it from two threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UnityTests
{
    private readonly List<string> m_log = new List<string>();

    /// <summary>
    /// Builds and initializes a default game on a freshly reset loop, so that managers such as
    /// CoroutineManager exist.
    /// </summary>
    private static IManager Game()
    {
        EngineLoop.Reset();
        var game = new GameDefault();
        game.Initialize();
        return game.Manager;
    }

    /// <summary>
    /// Logs its start, waits on the given object, logs its end, then throws, so the tests can see
    /// how far a routine got and that its exception reaches the log.
    /// </summary>
    private IEnumerator Routine(object wait, string name)
    {
        m_log.Add(name + " begins");
        yield return wait;
        m_log.Add(name + " ends");
        throw new InvalidOperationException(name);
    }

    /// <summary>
    /// Counts once before and once after a one-second wait, so the test can see when it resumed.
    /// </summary>
    private sealed class Steps : CoroutineBase
    {
        public int Count;

        protected override IEnumerator Enumerator()
        {
            Count++;
            yield return new WaitForSeconds(1f);
            Count++;
        }
    }

    [Fact]
    public void ACallerWaitsForTheCoroutineItYields()
    {
        var steps = new Steps();
        string logged = null;
        Game().Get<CoroutineManager>().Start(Routine(steps, "a"));
        Application.logMessageReceived += (condition, trace, type) => logged = type + " " + condition;
        // After 0.5 s, steps has counted once and the routine has logged only its start, because
        // it is waiting on steps.
        EngineLoop.Step(0.5f);
        Assert.Equal((1, 1), (steps.Count, m_log.Count));
        EngineLoop.Step(0.5f);
        // After 1 s in total, steps finishes, and the routine resumes, logs its end and throws.
        Assert.Equal((2, "a ends"), (steps.Count, m_log[1]));
        Assert.Equal("Exception InvalidOperationException: a", logged);
    }

    [Fact]
    public void StopEndsARoutineAndAWrapperHoldsOneAtATime()
    {
        var coroutines = Game().Get<CoroutineManager>();
        IEnumerator a = Routine(null, "a");
        coroutines.Start(a);
        // "a begins" is still logged, because Start runs the routine up to its first yield. It
        // never ends.
        coroutines.Stop(a);
        var wrapper = new CoroutineWrapper(new GameObject().AddComponent<MonoBehaviour>());
        wrapper.Start(Routine(null, "b"));
        // Starting c stops b, which began but never ends. c ends after one frame, and d is stopped
        // before any frame runs.
        wrapper.Start(Routine(null, "c"));
        EngineLoop.Step(0.1f);
        wrapper.Start(Routine(null, "d"));
        wrapper.Stop();
        EngineLoop.Step(0.1f);
        Assert.Equal(new[] { "a begins", "b begins", "c begins", "c ends", "d begins" }, m_log);
    }

    /// <summary>
    /// Logs before and after one yielded frame, so the test can see whether the loaders run in
    /// parallel.
    /// </summary>
    private sealed class Loader : ManagerElement<LoaderDescription>, IInitializeAsync
    {
        public Loader(IManager manager, LoaderDescription description) : base(manager, description)
        {
        }

        public IEnumerator InitializeAsync()
        {
            Description.Log.Add(Description.Id + " loads");
            yield return null;
            Description.Log.Add(Description.Id + " loaded");
        }
    }

    private sealed class LoaderDescription : ManagerElementDescription
    {
        public List<string> Log;

        public LoaderDescription() : base(typeof(Loader))
        {
        }

        public override IManagerElement Build(IManager manager)
        {
            return new Loader(manager, this);
        }
    }

    [Fact]
    public void ManagersInitializedFollowsEveryInitializeAsync()
    {
        EngineLoop.Reset();
        var manager = new ManagerDefault(new FactoryManager());
        foreach (ManagerElementDescription description in new ManagerElementDescription[] { new CoroutineManagerDescription(), new InitializeManagerDescription(),
                     new LoaderDescription { Id = "x", Log = m_log }, new LoaderDescription { Id = "y", Log = m_log } })
            manager.Add(description.Build(manager));
        manager.Get<InitializeManager>().ManagersInitialized += () => m_log.Add("initialized");
        manager.Initialize();
        // Five frames are enough for both loaders, each of which yields once.
        for (int i = 0; i < 5; i++) EngineLoop.Step(0.1f);
        // x finishes before y starts, and ManagersInitialized fires only after both.
        Assert.Equal(new[] { "x loads", "x loaded", "y loads", "y loaded", "initialized" }, m_log);
    }

    private sealed class LineView : ViewComponent
    {
        public string Line;
        public Part Part = new Part();

        protected override ViewEntityDescription OnCreateDescription()
        {
            var description = new ViewEntityDescription();
            description.AddComponent(Part);
            return description;
        }
    }

    [Serializable]
    private sealed class Part : ComponentDescription
    {
        public LineView View;

        public override IComponent Build(IEntity entity)
        {
            return new PartComponent(entity, this);
        }
    }

    private sealed class PartComponent : Component<Part>
    {
        public string Seen;

        public PartComponent(IEntity entity, Part description) : base(entity, description)
        {
        }

        protected override void OnInitialize()
        {
            Seen = Description.View.Line;
        }
    }

    [Fact]
    public void AViewBuildsItsEntityAtStartFromItsOwnCopy()
    {
        Game();
        var prefabs = new GameObject("prefabs");
        // The inactive parent keeps the prefab's own Start from running.
        prefabs.SetActive(false);
        var prefab = new GameObject("line").AddComponent<LineView>();
        prefab.transform.parent = prefabs.transform;
        prefab.Part.View = prefab;
        // Instantiate remaps Part.View from the prefab to the copy, which the assert at 751 shows.
        // Line is set on the copy before its Start.
        LineView copy = Object.Instantiate(prefab, new GameObject("layout").transform);
        copy.Line = "hello";
        // There is no entity until a frame runs the copy's Start.
        Assert.Null(copy.Entity);
        EngineLoop.Step(0.1f);
        var part = copy.Entity.Components.Get<PartComponent>();
        Assert.Equal(("hello", copy), (part.Seen, part.Description.View));
        Object.Destroy(copy.gameObject);
        EngineLoop.Step(0.1f);
        // After the object is destroyed, the next frame deinitializes its entity.
        Assert.False(copy.Entity.IsInitialized);
    }

    [Fact]
    public void AFadeGroupMovesOverItsLengthAndEndsInactive()
    {
        EngineLoop.Reset();
        var fade = new GameObject("fade").AddComponent<UIFadeGroup>();
        fade.FadeoutLength = 1f;
        fade.Fadeout();
        EngineLoop.Step(0.5f);
        // Half of the one-second length has passed, so alpha is 0.5 and the object is still
        // active.
        Assert.Equal((0.5f, true), (fade.Alpha, fade.gameObject.activeSelf));
        EngineLoop.Step(0.5f);
        // At the full length alpha reaches 0 and the object is turned off.
        Assert.Equal((0f, false), (fade.Alpha, fade.gameObject.activeSelf));
        fade.Fadein();
        Assert.True(fade.gameObject.activeSelf);
        // With these arguments the object turns inactive at once, without stepping a frame.
        fade.Fade(false, true);
        Assert.False(fade.gameObject.activeSelf);
    }
}
