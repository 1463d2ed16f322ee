using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace ALDERIX.Core.Factory
{
    /// <summary>
    /// The registry of builders and serializers. A later registration under the same name or
    /// type replaces the earlier one. Serializers are built on first use and then reused.
    /// </summary>
    public sealed class FactoryManager : IFactoryManager, ISerializeManager
    {
        private readonly Dictionary<string, IBuilder> m_builders = new Dictionary<string, IBuilder>();
        private readonly Dictionary<Type, SerializerBuilder> m_serializerBuilders = new Dictionary<Type, SerializerBuilder>();
        private readonly Dictionary<Type, ISerializer> m_serializers = new Dictionary<Type, ISerializer>();

        public void AddBuilder(string typeName, IBuilder builder)
        {
            m_builders[typeName] = builder ?? throw new ArgumentNullException(nameof(builder));
        }

        public void AddSerializer(Type type, SerializerBuilder builder)
        {
            m_serializerBuilders[type] = builder ?? throw new ArgumentNullException(nameof(builder));
            m_serializers.Remove(type);
        }

        public IBuilder GetBuilder(string typeName)
        {
            return typeName != null && m_builders.TryGetValue(typeName, out IBuilder builder) ? builder : null;
        }

        public ISerializer GetSerializer(Type type)
        {
            if (m_serializers.TryGetValue(type, out ISerializer serializer))
            {
                return serializer;
            }

            if (!m_serializerBuilders.TryGetValue(type, out SerializerBuilder builder))
            {
                return null;
            }

            serializer = builder.Build(this);
            m_serializers[type] = serializer;

            return serializer;
        }

        /// <summary>
        /// Creates every concrete DescriptionFactoryDescription and SerializerFactoryDescription
        /// (with a constructor taking ISerializeManager) found in those of the assemblies that are
        /// ALDERIX or reference it, so they register here. GameDefault passes the loaded assemblies.
        /// </summary>
        public void AddFactories(IEnumerable<Assembly> assemblies)
        {
            Assembly own = typeof(FactoryManager).Assembly;
            string ownName = own.GetName().Name;

            foreach (Assembly assembly in assemblies.Distinct())
            {
                if (assembly != own && assembly.GetReferencedAssemblies().All(name => name.Name != ownName))
                {
                    continue;
                }

                foreach (Type type in assembly.GetTypes())
                {
                    bool factory = typeof(DescriptionFactoryDescription).IsAssignableFrom(type) || typeof(SerializerFactoryDescription).IsAssignableFrom(type);

                    if (factory && !type.IsAbstract && type.GetConstructor(new[] { typeof(ISerializeManager) }) != null)
                    {
                        Activator.CreateInstance(type, this);
                    }
                }
            }
        }
    }
}
