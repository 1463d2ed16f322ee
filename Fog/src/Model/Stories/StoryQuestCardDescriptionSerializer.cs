/*
 * Reads and writes a quest card as JSON with a single path key. The Sprite is never written or
 * read here. StoryDescriptionCoroutine loads it from Path afterwards, so a freshly read card has
 * no sprite yet.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Stories
{
    public sealed class StoryQuestCardDescriptionSerializer : DescriptionSerializerJson<StoryQuestCardDescription>
    {
        public StoryQuestCardDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
        {
        }
        
        protected override SerializeDataJson OnSerialize(StoryQuestCardDescription target)
        {
            SerializeDataJson data = base.OnSerialize(target);

            data["path"] = target.Path;

            return data;
        }

        protected override void OnDeserialize(StoryQuestCardDescription target, SerializeDataJson data)
        {
            base.OnDeserialize(target, data);

            target.Path = data.TryGet("path", string.Empty);
        }
    }
}
