/*
 * Describes one episode: its story paths keyed by story id, its display name, the next episode id,
 * and the ids of its first and last stories.
 */
using Fog.Model.Paths;
using ALDERIX.Core.Collections;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Stories
{
    [SerializeType("story_episode")]
    public sealed class StoryEpisodeDescription : DescriptionBase
    {
        // NOTE: Serialize only.
        public CollectionDictionary<string, PathDescription> Stories { get; } = new CollectionDictionary<string, PathDescription>();

        public string Name { get; set; }
        public string Next { get; set; }

        public string FirstStory { get; set; }
        public string LastStory { get; set; }
    }
}
