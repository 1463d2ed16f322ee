/*
 * Reads and writes the story manager configuration as JSON under first_episode and episodes.
 * Episodes go through the typed collection helpers with the factory manager, not a fixed
 * serializer and builder, matching StoryEpisodeDescription's own SerializeType name.
 */
using System.Diagnostics.CodeAnalysis;
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Stories
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    public sealed class StoryManagerDescriptionSerializer : DescriptionSerializerJson<StoryManagerDescription>
    {
        public StoryManagerDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(StoryManagerDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["first_episode"] = target.FirstEpisode;

            data["episodes"] = DescriptionSerializerJsonUtility.SerializeTyped(target.Episodes, "episodes", FactoryManager);

            return data;
        }

        protected override void OnDeserialize(StoryManagerDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            // An absent first_episode gives an empty string, which StartFirstEpisode then passes
            // on as the episode id.
            target.FirstEpisode = data.TryGet("first_episode", string.Empty);

            DescriptionSerializerJsonUtility.DeserializeTyped(target.Episodes, data.TryGetData("episodes"), FactoryManager);
        }
    }
}
