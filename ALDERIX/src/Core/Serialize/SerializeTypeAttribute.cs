using System;
using System.Reflection;

namespace ALDERIX.Core.Serialize
{
    /// <summary>
    /// Names a class in typed data: the value of an entry's "type" key.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SerializeTypeAttribute : Attribute
    {
        public SerializeTypeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The type's SerializeType name, or its full CLR name when it has none.
        /// </summary>
        public static string GetName(Type type)
        {
            return type.GetCustomAttribute<SerializeTypeAttribute>()?.Name ?? type.FullName;
        }
    }
}
