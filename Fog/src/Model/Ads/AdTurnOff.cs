/*
 * Unity component whose TurnOff looks up the shared PlayerManager and calls StopWait on the
 * current player.
 */
using Fog.Model.Player;
using ALDERIX.Core.Manager;
using UnityEngine;

namespace Fog.Model.Ads
{
	public sealed class AdTurnOff : MonoBehaviour
	{
		public AdTurnOff()
		{
		}

		public void TurnOff()
		{
			PlayerManager playerManager = ManagerInstance.Instance.Get<PlayerManager>();
			
			playerManager.Player.StopWait();
		}
    }
}
