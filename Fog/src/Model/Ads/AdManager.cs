/*
 * Wraps Unity Ads for the game. OnInitialize starts the SDK with the game id and test flag from
 * AdManagerDescription. IsReady and IsAdTurnOff let callers decide whether to offer an ad, and
 * Show raises AdStarted before it displays one. Unity Ads reports the outcome to OnShowResult,
 * which sends an "Ad.Show" event through AnalyticsManager and then raises AdShowed with the
 * result.
 */
using System;
using ALDERIX.Core.Manager;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Fog.Model.Analytics;

namespace Fog.Model.Ads
{
	public sealed class AdManager : ManagerElement<AdManagerDescription>
	{
		public event Action AdStarted;
		public event AdResultHandler AdShowed;
		
		public AdManager(IManager manager, AdManagerDescription description) : base(manager, description)
		{
		}
		
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The second argument is Unity Ads' test-mode flag, taken from the description.
			Advertisement.Initialize(Description.GameId, Description.TestMode);
		}

		/// <summary>
		/// Returns true when ads should be hidden. That happens when the remote setting
		/// show_ad_window is false or missing, or, outside test mode, when the turn_off_ad product
		/// has a receipt.
		/// </summary>
		public bool IsAdTurnOff()
		{
			bool showAd = UnityEngine.RemoteSettings.GetBool("show_ad_window", false);

			if (showAd == false)
			{
				return true;
			}

			Product product = CodelessIAPStoreListener.Instance.GetProduct("turn_off_ad");

			return Description.TestMode == false && product != null && product.hasReceipt;
		}

		public bool IsReady()
		{
			return Description.Available && Advertisement.IsReady();
		}
		
		public void Show()
		{
			ShowOptions options = new ShowOptions
			{
				resultCallback = OnShowResult
			};

			AdStarted?.Invoke();
			
			Advertisement.Show(options);
		}
		
		private void OnShowResult(ShowResult result)
		{
			switch (result)
			{
				case ShowResult.Finished:
					break;
				case ShowResult.Skipped:
					break;
				case ShowResult.Failed:
					break;
			}
			
			SendAnalytic(result);

			AdShowed?.Invoke(result);
		}
		
		private void SendAnalytic(ShowResult showResult)
		{
			AnalyticsManager analytics = Manager.Get<AnalyticsManager>();
			
			analytics.Send("Ad.Show", new System.Collections.Generic.Dictionary<string, object>
			{
				{ "showResult", showResult }
			});
		}
	}
}
