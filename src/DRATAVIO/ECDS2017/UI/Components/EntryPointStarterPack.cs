/*
 * Loads the current user's in-app purchase save data when enabled and uses it to compute the time
 * left on this entry point's limited-time product offer. The offer can be claimed only while that
 * remaining time is positive.
 */
using GameLibrary.Core.App;
using GameLibrary.Revenue.IAP.Addons;
using System;

namespace DRATAVIO.ECDS2017.UI.Components
{
	// -------------------------------------------
	// using declarations

	using GameLibrary.Core.SaveGame.Data;
	using GameLibrary.Revenue.IAP.SaveGame.Data;

	// -------------------------------------------

	public class EntryPointStarterPack : EntryPointOffer
	{
		private RevenueInAppAddonUserData		m_theData;

		protected override bool			CanBeClaim	{ get { return this.PendingTime.TotalSeconds > 0.0; } }

		protected override void OnEnable()
		{
			if (GameApp.IsInstanceValid)
			{
				UserData l_userData	= GameApp.Instance.UserMgr.GetCurrentUser;
				if (l_userData != null)
				{
					this.m_theData		= l_userData.GetAddonData(RevenueInAppBackendAddon.ADDON_TOKEN) as RevenueInAppAddonUserData;
				}
			}

			base.OnEnable();
		}

		protected override TimeSpan	ComputePendingTime()
		{
			if (null != this.m_theData)
			{
				return	this.m_theData.GetLimitedTimeOffer(this.Product) - DateTime.UtcNow;
			}

			// Without user data the offer never counts down, so CanBeClaim stays true.
			return	TimeSpan.MaxValue;
		}
	}
}
