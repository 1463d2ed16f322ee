/*
 * Settings type for the analytics manager, registered under the name analytics_manager; it holds
 * no fields and only builds an AnalyticsManager.
 */
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;

namespace Fog.Model.Analytics
{
	[SerializeType("analytics_manager")]
	public sealed class AnalyticsManagerDescription : ManagerElementDescription
	{
		public AnalyticsManagerDescription() : base(typeof(AnalyticsManager))
		{
		}

		public override IManagerElement Build(IManager manager)
		{
			return new AnalyticsManager(manager, this);
		}
	}
}
