/*
 * Registers a builder for empty LanguageManagerDescription instances, so the description factory
 * can create the language manager's settings before deserialization fills them.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Language
{
    public sealed class LanguageDescriptionFactory : DescriptionFactoryDescription
    {
        public LanguageDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
        {
            Add(new Builder<LanguageManagerDescription>(() => new LanguageManagerDescription()));
        }
    }
}
