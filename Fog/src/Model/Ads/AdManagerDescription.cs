/*
 * Holds the serializable ad settings (game id, test mode and availability) under the type name
 * ad_manager, and builds the AdManager that reads them.
 */
using ALDERIX.Core.Manager;
using ALDERIX.Core.Serialize;
using UnityEngine;

namespace Fog.Model.Ads
{
	[SerializeType("ad_manager")]
	public sealed class AdManagerDescription : ManagerElementDescription
	{
		[SerializeField]
		private string m_gameId;
		
		[SerializeField]
		private bool m_testMode;

		/// <summary>
		/// Gates IsReady on AdManager: while this is false, no ad is reported ready even if Unity
		/// Ads has one loaded.
		/// </summary>
		[SerializeField]
		private bool m_available;
		
		public AdManagerDescription() : base(typeof(AdManager))
		{
		}
		
		public string GameId
		{
			get { return m_gameId; }
			set { m_gameId = value; }
		}
		
		public bool TestMode
		{
			get { return m_testMode; }
			set { m_testMode = value; }
		}
		
		public bool Available
		{
			get { return m_available; }
			set { m_available = value; }
		}

		public override IManagerElement Build(IManager manager)
		{
			return new AdManager(manager, this);
		}
	}
}
