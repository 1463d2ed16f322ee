/*
 * Registers the JSON serializer for AdManagerDescription, created on demand from the factory
 * manager passed to the builder.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Ads
{
	public sealed class AdSerializerFactory : SerializerFactoryDescription
	{
		public AdSerializerFactory(ISerializeManager serializeManager) : base(serializeManager)
		{
			Builders.Add<AdManagerDescription>(new SerializerBuilder(manager => new AdManagerDescriptionSerializer(manager)));
		}
	}
}
