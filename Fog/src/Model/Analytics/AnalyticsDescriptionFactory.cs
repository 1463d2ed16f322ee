/*
 * Registers a builder for empty AnalyticsManagerDescription instances, so the description factory
 * can create the analytics manager's settings.
 */
using ALDERIX.Core.Builder;
using ALDERIX.Core.Description;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Analytics
{
	public sealed class AnalyticsDescriptionFactory : DescriptionFactoryDescription
	{
		public AnalyticsDescriptionFactory(ISerializeManager serializeManager) : base(serializeManager)
		{
			Add(new Builder<AnalyticsManagerDescription>(() => new AnalyticsManagerDescription()));
		}
	}
}
