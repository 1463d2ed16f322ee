// A plain stand-in for the Unity engine: holds values as the engine does, nothing more.
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public sealed class Material : Object
    {
    }

    public sealed class Sprite : Object
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute
    {
    }
}
