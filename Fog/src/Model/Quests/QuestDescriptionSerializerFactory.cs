/*
 * Registers a builder so that QuestDescription is serialized by a new QuestDescriptionSerializer
 * made from the manager the factory passes in.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Quests
{
    public sealed class QuestDescriptionSerializerFactory : SerializerFactoryDescription
    {
        public QuestDescriptionSerializerFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Builders.Add<QuestDescription>(new SerializerBuilder(manager => new QuestDescriptionSerializer(manager)));
        }
    }
}
