using System;
using Fog.Model.Stories;
using ALDERIX.Core.Factory;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line to story class.
    /// </summary>
    public sealed class LineToStory : Component<LineToStoryDescription>, ILineComponent
    {
        /// <summary>
        /// Creates line to story instance.
        /// </summary>
        /// <param name="entity">The entity instance.</param>
        /// <param name="description">The description instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="entity"/> is null.
        /// Thrown when <paramref name="description"/> is null.
        /// </exception>
        public LineToStory(IEntity entity, LineToStoryDescription description) : base(entity, description)
        {
        }

        /// <inheritdoc />
        public void Execute(Quests.Quest quest)
        {
            // Story is passed as it stands; an empty id from a missing key is not checked here.
            Manager.Get<StoryManager>().StartStory(Description.Story);
        }
    }
}
