/*
 * Reads and writes an episode description as JSON under the keys name, next, first_story,
 * last_story and stories. Each story path is handled by a single path serializer, with a builder
 * creating a fresh PathDescription per story id. Writing always emits all four strings, while
 * reading substitutes an empty string for any that are absent.
 */
using System.Diagnostics.CodeAnalysis;
using Fog.Model.Paths;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public sealed class StoryEpisodeDescriptionSerializer : DescriptionSerializerJson<StoryEpisodeDescription>
    {
        public StoryEpisodeDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PathDescriptionSerializer = new PathDescriptionSerializer(factoryManager);
        }

        public Builder<PathDescription> PathDescriptionBuilder { get; } = new Builder<PathDescription>(() => new PathDescription());

        public PathDescriptionSerializer PathDescriptionSerializer { get; }

        protected override SerializeDataJson OnSerialize(StoryEpisodeDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["name"] = target.Name;

            data["next"] = target.Next;

            data["first_story"] = target.FirstStory;
            data["last_story"] = target.LastStory;

            data["stories"] = DescriptionSerializerJsonUtility.Serialize(target.Stories, "stories", PathDescriptionSerializer);

            return data;
        }

        protected override void OnDeserialize(StoryEpisodeDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // An episode JSON without "next" gets an empty Next, which StoryManager.EpisodeNext
            // then returns.
            target.Name = data.TryGet("name", string.Empty);

            target.Next = data.TryGet("next", string.Empty);

            target.FirstStory = data.TryGet("first_story", string.Empty);

            target.LastStory = data.TryGet("last_story", string.Empty);

            // Story ids become the keys of Stories, which StoryManager looks up by the name passed
            // to StartStory.
            DescriptionSerializerJsonUtility.Deserialize(target.Stories, data.TryGetData("stories"), PathDescriptionSerializer, PathDescriptionBuilder);
        }
    }
}
