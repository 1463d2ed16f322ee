using System;
using Fog.Model.Stories;
using Fog.Model.Texts;
using ALDERIX.Core.Element;
using ALDERIX.Ecs.Component;
using ALDERIX.Ecs.Entity;

namespace Fog.Model.Lines.Component
{
    /// <summary>
    /// Line text class.
    /// </summary>
    public sealed class LineText : Component<LineTextDescription>
    {
        /// <summary>
        /// Creates line text instance.
        /// </summary>
        /// <param name="entity">The entity instance.</param>
        /// <param name="description">The description instance.</param>
        /// <exception cref="ArgumentNullException">
        /// Thrown when <paramref name="entity"/> is null.
        /// Thrown when <paramref name="description"/> is null.
        /// </exception>
        public LineText(IEntity entity, LineTextDescription description) : base(entity, description)
        {
        }

        /// <summary>
        /// Gets text description (collection get by line text).
        /// </summary>
        /// <returns>Returns text description.</returns>
        public TextDescription GetTextDescription()
        {
            // The text key is resolved against the current story's quest, so a story and a quest
            // must be active when this is called.
            return Manager.Get<StoryManager>().Story.Quest.Description.GetTextDescription(Description.Text);
        }
    }
}
