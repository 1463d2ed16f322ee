namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// A serializer called with objects of its target and data types.
    /// </summary>
    public interface ISerializer
    {
        object Serialize(object target);

        void Deserialize(object target, object data);
    }
}
