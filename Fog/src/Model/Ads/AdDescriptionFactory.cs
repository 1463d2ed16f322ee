/*
 * Registers a builder that creates empty AdManagerDescription instances, so the description
 * factory can produce that type on request.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Ads
{
	public sealed class AdDescriptionFactory : DescriptionFactoryDescription
	{
		public AdDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
		{
			Add(new Builder<AdManagerDescription>(() => new AdManagerDescription()));
		}
	}
}
