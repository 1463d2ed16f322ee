/*
 * Registers serializer builders for the manager, story and episode description types, each
 * building its serializer from the manager passed in. Quest and card serializers are not
 * registered here; the story and quest serializers construct them directly.
 */
using System.Diagnostics.CodeAnalysis;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public sealed class StorySerializerFactory : SerializerFactoryDescription
    {
        public StorySerializerFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Builders.Add<StoryManagerDescription>(new SerializerBuilder(manager => new StoryManagerDescriptionSerializer(manager)));
            Builders.Add<StoryDescription>(new SerializerBuilder(manager => new StoryDescriptionSerializer(manager)));
            Builders.Add<StoryEpisodeDescription>(new SerializerBuilder(manager => new StoryEpisodeDescriptionSerializer(manager)));
        }
    }
}
