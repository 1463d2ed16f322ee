/*
 * Reads and writes a quest entry as JSON: the nested quest path, the name_text and desc_text
 * strings, and the cards table. The path object has its own serializer and, when reading, is
 * deserialized into the existing Path instance. Each card is handled by one card serializer, with
 * a builder creating a fresh card per key.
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
    public sealed class StoryQuestDescriptionSerializer : DescriptionSerializerJson<StoryQuestDescription>
    {
        public StoryQuestDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
            PathDescriptionSerializer = new PathDescriptionSerializer(factoryManager);
            StoryQuestCardDescriptionSerializer = new StoryQuestCardDescriptionSerializer(factoryManager);
        }

        public Builder<StoryQuestCardDescription> StoryQuestCardDescriptionBuilder { get; } = new Builder<StoryQuestCardDescription>(() => new StoryQuestCardDescription());

        public PathDescriptionSerializer PathDescriptionSerializer { get; }
        public StoryQuestCardDescriptionSerializer StoryQuestCardDescriptionSerializer { get; }

        protected override SerializeDataJson OnSerialize(StoryQuestDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            // The path is nested as its own object under "path" rather than stored as a string.
            data["path"] = PathDescriptionSerializer.Serialize(target.Path);
            data["name_text"] = target.NameText;
            data["desc_text"] = target.DescriptionText;
            data["cards"] = DescriptionSerializerJsonUtility.Serialize(target.Cards, "cards", StoryQuestCardDescriptionSerializer);

            return data;
        }

        protected override void OnDeserialize(StoryQuestDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // Fills the existing Path object instead of replacing it, since the property has no
            // setter.
            PathDescriptionSerializer.Deserialize(target.Path, data.TryGetData("path"));

            target.NameText = data.TryGet("name_text", string.Empty);
            target.DescriptionText = data.TryGet("desc_text", string.Empty);

            // Card keys become the Cards keys that StoryDescriptionCoroutine iterates to load
            // sprites.
            DescriptionSerializerJsonUtility.Deserialize(target.Cards, data.TryGetData("cards"), StoryQuestCardDescriptionSerializer, StoryQuestCardDescriptionBuilder);
        }
    }
}
