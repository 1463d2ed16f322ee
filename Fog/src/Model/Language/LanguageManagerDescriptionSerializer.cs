/*
 * Converts LanguageManagerDescription to JSON and back. It writes the language code and a "texts"
 * collection whose entries are path descriptions handled by a shared PathDescriptionSerializer;
 * when reading, new entries are created through PathDescriptionBuilder.
 */
using ALDERIX.Core.Description;
using ALDERIX.Core.Factory;
using ALDERIX.Core.Builder;
using Fog.Model.Paths;
using ALDERIX.Core.Serialize;
using ALDERIX.Core.Serialize.Json;

namespace Fog.Model.Language
{
	public sealed class LanguageManagerDescriptionSerializer : DescriptionSerializerJson<LanguageManagerDescription>
	{
		public Builder<PathDescription> PathDescriptionBuilder { get; } = new Builder<PathDescription>(() => new PathDescription());

		public PathDescriptionSerializer PathDescriptionSerializer { get; }

		public LanguageManagerDescriptionSerializer(IFactoryManager factoryManager) : base(factoryManager)
		{
			PathDescriptionSerializer = new PathDescriptionSerializer(factoryManager);
		}

		protected override SerializeDataJson OnSerialize(LanguageManagerDescription target)
		{
			var data = base.OnSerialize(target);

			data["language"] = target.Language;
			data["texts"] = DescriptionSerializerJsonUtility.Serialize(target.Texts, "texts", PathDescriptionSerializer);

			return data;
		}

		protected override void OnDeserialize(LanguageManagerDescription target, SerializeDataJson data)
		{
			base.OnDeserialize(target, data);
			
			// Clearing first makes deserialization replace the language table instead of merging
			// with entries from an earlier load.
			target.Texts.Clear();
			// A missing language key falls back to "en", the same default as the property.
			target.Language = data.TryGet("language", "en");
			
			DescriptionSerializerJsonUtility.Deserialize(target.Texts, data.TryGetData("texts"), PathDescriptionSerializer, PathDescriptionBuilder);
		}
	}
}
