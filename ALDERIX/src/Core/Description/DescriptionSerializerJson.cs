using ALDERIX.Core.Factory;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Serialize.Json;

namespace ALDERIX.Core.Description
{
    /// <summary>
    /// JSON serializer of a description: the data's Id is the description's Id.
    /// </summary>
    public abstract class DescriptionSerializerJson<T> : Serializer<T, SerializeDataJson> where T : DescriptionBase
    {
        protected DescriptionSerializerJson(IFactoryManager factoryManager) : base(factoryManager)
        {
        }

        protected override SerializeDataJson OnSerialize(T target)
        {
            return new SerializeDataJson(target.Id);
        }

        protected override void OnDeserialize(T target, SerializeDataJson data)
        {
            target.Id = data.Id;
        }
    }
}
