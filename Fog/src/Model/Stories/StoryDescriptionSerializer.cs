/*
 * Converts a StoryDescription to and from JSON, writing the next story id, the per-language text
 * paths and the quest table. Nested entries are handled by one path serializer and one quest
 * serializer created per instance. Builders make a fresh entry for each key read. The loaded text
 * entries in Texts are not part of this data; StoryDescriptionCoroutine fills them from a separate
 * JSON file.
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
    public sealed class StoryDescriptionSerializer : DescriptionSerializerJson<StoryDescription>
    {
        public StoryDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PathDescriptionSerializer = new PathDescriptionSerializer(factoryManager);
            QuestDescriptionSerializer = new StoryQuestDescriptionSerializer(factoryManager);
        }

        public Builder<PathDescription> PathDescriptionBuilder { get; } = new Builder<PathDescription>(() => new PathDescription());
        public Builder<StoryQuestDescription> QuestDescriptionBuilder { get; } = new Builder<StoryQuestDescription>(() => new StoryQuestDescription());

        public PathDescriptionSerializer PathDescriptionSerializer { get; }
        public StoryQuestDescriptionSerializer QuestDescriptionSerializer { get; }

        protected override SerializeDataJson OnSerialize(StoryDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["next_story"] = target.NextStory;

            // The "texts" key holds TextPaths, the language-to-path table, not the text entries
            // themselves.
            data["texts"] = DescriptionSerializerJsonUtility.Serialize(target.TextPaths, "texts", PathDescriptionSerializer);

            data["quests"] = DescriptionSerializerJsonUtility.Serialize(target.Quests, "quests", QuestDescriptionSerializer);

            return data;
        }

        protected override void OnDeserialize(StoryDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // A missing key yields an empty string rather than null.
            target.NextStory = data.TryGet("next_story", string.Empty);

            // Base data is read first, then the two tables, with each builder supplying a new
            // description per JSON entry.
            DescriptionSerializerJsonUtility.Deserialize(target.TextPaths, data.TryGetData("texts"), PathDescriptionSerializer, PathDescriptionBuilder);
            DescriptionSerializerJsonUtility.Deserialize(target.Quests, data.TryGetData("quests"), QuestDescriptionSerializer, QuestDescriptionBuilder);
        }
    }
}
