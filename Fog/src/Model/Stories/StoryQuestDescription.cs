/*
 * Describes one quest of a story: the path of its own description, its cards keyed by card id, and
 * its name and description text values.
 */
using Fog.Model.Paths;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;

namespace Fog.Model.Stories
{
    public sealed class StoryQuestDescription : DescriptionBase
    {
        /// <summary>
        /// Get-only and created here, so the serializer fills this instance in place.
        /// </summary>
        public PathDescription Path { get; } = new PathDescription();
        public CollectionDictionary<string, StoryQuestCardDescription> Cards { get; } = new CollectionDictionary<string, StoryQuestCardDescription>();

        public string NameText { get; set; }
        public string DescriptionText { get; set; }
    }
}
